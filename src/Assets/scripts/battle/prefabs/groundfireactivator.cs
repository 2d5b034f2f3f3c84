/*
 * Gives ground fire a warning delay: after three seconds it recolours the sprite and enables its
 * BoxCollider2D, and the object is destroyed at four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class groundfireactivator : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Activatedamagebox());
        Destroy(gameObject, 4);
    }

    
    void Update()
    {
        
    }

    IEnumerator Activatedamagebox()
    {
        yield return new WaitForSeconds(3);
        gameObject.GetComponent < SpriteRenderer>().color = new Color32(121, 0, 147, 255);
        gameObject.GetComponent < BoxCollider2D > ().enabled = true;

        
    }
}
