/*
 * Runs an endless cycle of randomly chosen attack patterns. Start launches spawnattack, which
 * moves the shared spawner object to each spawn point and creates fireball or groundfire copies
 * there. When a pattern ends, it waits three seconds and clears attacking, and Update then starts
 * the next round. Because attacking stays true for the whole coroutine, only one pattern runs at a
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class attacks : MonoBehaviour
{
    /// <summary>
    /// Starts true so that Update does not launch a second coroutine beside the one Start begins.
    /// </summary>
    bool attacking = true;
    public GameObject fireball;
    public GameObject groundfire;
    public GameObject spawner;
    void Start()
    {
        StartCoroutine(spawnattack());

    }

    
    void Update()
    {
        if (attacking == false)
        {
            attacking = true;
            StartCoroutine(spawnattack());
        }
    }

    IEnumerator spawnattack()
    {
        // The integer overload excludes the upper bound, so the result is 1 to 4, one value per
        // pattern branch.
        var randomattack = Random.Range(1, 5);
        Debug.Log(randomattack);

        
        if (randomattack == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                // Integer Range(0, 3) gives 0, 1 or 2; adding 0.5 yields rows 0.5, 1.5 or 2.5, the
                // rows the player can occupy.
                float spawnlocation = Random.Range(0, 3);
                spawnlocation = spawnlocation + 0.5f;
                spawner.transform.position = new Vector3(6.5f, spawnlocation, 0);
                spawner.transform.rotation = Quaternion.Euler(0, 0, 0);
                GameObject attackobject = Instantiate(fireball);
                attackobject.transform.position = spawner.transform.position;

                yield return new WaitForSeconds (1);
            }
            
        }
        else if (randomattack == 2)
        {
            for (int i = 0; i < 12; i++)
            {
               float spawnlocation = Random.Range(0, 3);
                spawnlocation = spawnlocation + 0.5f;
                spawner.transform.position = new Vector3(6.5f, spawnlocation, 0);
                spawner.transform.rotation = Quaternion.Euler(0, 0, 0);
                GameObject attackobject = Instantiate(fireball);
                attackobject.transform.position = spawner.transform.position;
                attackobject.transform.rotation = spawner.transform.rotation;

                yield return new WaitForSeconds(0.4f);
            }
        }
        else if (randomattack == 3)
        {
            for (int i = 0; i < 6; i++)
            {
                // Range(-6, -3) gives -6, -5 or -4; subtracting 0.5 gives columns -6.5, -5.5 or
                // -4.5, the player's columns, spawned at height 5 and rotated 90 degrees.
                float horizontalspawn = Random.Range(-6, -3);
                horizontalspawn = horizontalspawn - 0.5f;
                spawner.transform.position = new Vector3(horizontalspawn, 5, 0);
                spawner.transform.rotation = Quaternion.Euler(0, 0, 90);
                GameObject firefall = Instantiate(fireball);
                firefall.transform.position = spawner.transform.position;
                firefall.transform.rotation = spawner.transform.rotation;

                yield return new WaitForSeconds(0.7f);
            }
        }
        else if (randomattack == 4)
        {
            for (int i = 0; i < 6; i++)
            {
                // Picks both a random row and a random column, so each ground fire lands on one of
                // the nine player cells.
                float spawnlocation = Random.Range(0, 3);
                float horizontalspawn = Random.Range(-6, -3);
                spawnlocation = spawnlocation + 0.5f;
                horizontalspawn = horizontalspawn - 0.5f;
                spawner.transform.position = new Vector3(horizontalspawn, spawnlocation, 0);
                spawner.transform.rotation = Quaternion.Euler(0, 0, 0);
                GameObject groundfireobject = Instantiate(groundfire);
                groundfireobject.transform.position = spawner.transform.position;
                groundfireobject.transform.rotation = spawner.transform.rotation;

                yield return new WaitForSeconds(0.4f);
            }
        }
        yield return new WaitForSeconds (3);
        attacking = false;

    }
}
