/*
 * Moves the fireball along its local negative x at 6.5 units per second and schedules its
 * destruction.
 */
using UnityEngine;

public class movefireball : MonoBehaviour
{
    void Start()
    {

    }

    
    void Update()
    {
        gameObject.transform.Translate(new Vector3(-6.5f, 0, 0) * Time.deltaTime);
        Destroy(gameObject, 5);
    }
}
