/*
 * Ends a level: touching the object tagged IceGirl plays a sound, spawns a heart, sets the static
 * win flag that the other scripts poll, and destroys both objects, while hitting an enemy reloads
 * the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class controllerPlayer : MonoBehaviour {

    // Use this for initialization
    AudioSource audio;
    public GameObject Heart;
    public static bool win;
    SDK.Api.InterstitialAdControl fullads;
    private void Awake()
    {
        audio = GetComponent<AudioSource>();
        // win is static, so it has to be reset here, or a win from the last level would carry into
        // the reloaded or next scene.
        win = false;
        fullads = new SDK.Api.InterstitialAdControl();
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }
    // Update is called once per frame
    void Update () {
		

	}

    private void OnTriggerEnter2D(Collider2D other)
    {
       
        if (other.gameObject.tag == "IceGirl")
        {
            audio.Play();
            Instantiate(Heart, transform.position, Quaternion.identity);
            win = true;
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
        
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "enemy")
        {
            // Reloading the same build index restarts the level, and Awake then clears win.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
