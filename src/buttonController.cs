/*
 * Shows the win popup one second after controllerPlayer.win turns true, and offers buttons to go
 * home, replay this scene or load the next build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class buttonController : MonoBehaviour {
    public GameObject popWin;
    // Use this for initialization
    bool victory;
    void Start () {
        victory = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (controllerPlayer.win)
        {
            if (!victory)
            {
                StartCoroutine(vic());
                // Without this flag, Update would start a new coroutine on every frame while win
                // stays true.
                victory = true;
            }
        }
	}
    public void home()
    {
       SceneManager.LoadScene("lv0");
    }
    public void Replay()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Next()
    {
        // The next level is taken to be the scene at the following build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    IEnumerator vic()
    {
        yield return new WaitForSeconds(1);
        popWin.SetActive(true);
    }
}
