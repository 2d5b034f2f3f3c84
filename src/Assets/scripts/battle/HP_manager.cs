/*
 * Counts hits: each trigger entry takes one point, shows the count out of 10 in hpcount, and quits
 * at zero.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class HP_manager : MonoBehaviour
{
    public TMP_Text hpcount;
    public int hp = 10;
    
    void Start()
    {

    }


    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        hp = hp - 1;
        hpcount.text = hp + "/10";
        if (hp == 0)
        {
            Application.Quit();
        }
    }
}
