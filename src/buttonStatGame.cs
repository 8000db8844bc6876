/*
 * Runs the start menu: hides the lock icons of unlocked levels, shows a banner ad, toggles sound,
 * opens and closes the level popup, and sends Escape either to closing that popup or to quitting.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class buttonStatGame : MonoBehaviour {
    public GameObject pop;
    public GameObject[] clock;
    int popOpen;
   
    public GameObject btnOnS;
    public GameObject btnOffS;
   
    SDK.Api.BannerAdControl banner;
    // Use this for initialization
    void Awake()
    {
        // ScenceSAVE holds the next level to unlock, so a saved 4 gives lv 3 and hides clock[0] to
        // clock[2]; a missing key reads 0, and nothing is hidden.
        int lv = PlayerPrefs.GetInt("ScenceSAVE") - 1;
        for (int i = 0; i < lv; i++)
        {
           
                // Only indices 0 to 22 are touched.
                if(i <= 22)
                clock[i].SetActive(false);
        }
        banner = new SDK.Api.BannerAdControl();
        banner.showBanner(2);
    }
    void Start () {
        Debug.Log(AudioListener.pause);
       
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // popOpen is 1 only while the level popup is open. Escape then closes the popup instead of
            // quitting.
            if (popOpen == 0)
            {
                Application.Quit();
            }
            else
            {
                pop.SetActive(false);
            }
            // Reset after either branch, so a second Escape press quits.
            popOpen = 0;
        }
	}
   
    public void Onsound()
    {
            // Pausing the listener mutes every AudioSource; the two buttons swap so that only the
            // matching toggle shows.
            AudioListener.pause = true;
            btnOnS.SetActive(false);
            btnOffS.SetActive(true);
            Debug.Log(AudioListener.pause);
    }
    public void OffSound()
    {      
            AudioListener.pause = false;
            btnOnS.SetActive(true);
            btnOffS.SetActive(false);
            Debug.Log(AudioListener.pause);
    }
    public void play()
    {
        pop.SetActive(true);
        popOpen = 1;
    }
    public void btnlv1()
    {
        SceneManager.LoadScene("lv1");
    }
    public void Rate()
    {
        ConstantSdk.sdkControl.RateGame();
    }
    public void Cancel()
    {
        pop.SetActive(false);
        // Clearing popOpen makes the next Escape quit rather than close the popup.
        popOpen = 0;
    }
}
