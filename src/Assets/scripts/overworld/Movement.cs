/*
 * Reads raw axis input each frame in Update and applies it as Rigidbody2D velocity in FixedUpdate.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float runSpeed = 20.0f;

    private Rigidbody2D body;
    private float horizontal;
    private float vertical;
    private float moveLimiter = 0.7f;

    private void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        

        horizontal = Input.GetAxisRaw("Horizontal");
        vertical = Input.GetAxisRaw("Vertical");
    }

    private void FixedUpdate()
    {
        // Scaling both axes by 0.7 keeps diagonal speed near straight speed, with length about
        // 0.99 instead of 1.41.
        if (horizontal != 0 && vertical != 0)
        {
            horizontal *= moveLimiter;
            vertical *= moveLimiter;
        }

        body.velocity = new Vector2(horizontal * runSpeed, vertical * runSpeed);
    }
}
