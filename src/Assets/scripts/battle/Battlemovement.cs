/*
 * Snaps the object every frame to one cell of a three-by-three grid centred at (-5.5, 1.5), one
 * unit per step, chosen by which of W, A, S and D are held; with no key held it returns to the
 * centre.
 */
using UnityEngine;


public class Battlemovement : MonoBehaviour
{
    
    void Start()
    {

    }

    
    void Update()
    {
        // Diagonal pairs are tested before single keys, because each single-key test would
        // otherwise match first; with W and S both held, the W branch wins.
        if (Input.GetKey("w") && Input.GetKey("a"))
        {
            transform.position = new Vector3(-6.5f, 2.5f, 0);
            return;
        }

        if (Input.GetKey("a") && Input.GetKey("s"))
        {
            transform.position = new Vector3(-6.5f, 0.5f, 0);
            return;
        }

        if (Input.GetKey("d") && Input.GetKey("s"))
        {
            transform.position = new Vector3(-4.5f, 0.5f, 0);
            return;
        }

        if (Input.GetKey("d") && Input.GetKey("w"))
        {
            transform.position = new Vector3(-4.5f, 2.5f, 0);
            return;
        }

        if (Input.GetKey("w"))
        {
            transform.position = new Vector3(-5.5f, 2.5f, 0);
            return;
        }

        if (Input.GetKey("a"))
        {
            transform.position = new Vector3(-6.5f, 1.5f, 0);
            return;
        }

        if (Input.GetKey("s"))
        {
            transform.position = new Vector3(-5.5f, 0.5f, 0);
            return;
        }

        if (Input.GetKey("d"))
        {
            transform.position = new Vector3(-4.5f, 1.5f, 0);
            return;
        }

        transform.position = new Vector3(-5.5f, 1.5f, 0);
    }
}
