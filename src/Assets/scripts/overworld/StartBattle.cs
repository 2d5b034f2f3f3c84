/*
 * Any collider entering this trigger starts loading the battle1 scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartBattle : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        SceneManager.LoadSceneAsync("battle1");
    }
}
