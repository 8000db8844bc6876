/*
 * Shows the current level number and, once the player wins, stores in PlayerPrefs the next level
 * to unlock.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class TextLevel : MonoBehaviour {
    private Text text;
    private int level;
    // Use this for initialization
    void Start () {
        text = GetComponent<Text>();
        // The build index minus one, so the scene at build index 2 shows LEVEL 1.
        level = SceneManager.GetActiveScene().buildIndex-1 ;
    }
	
	// Update is called once per frame
	void Update () {
        text.text = "LEVEL " + level;
        //lưu đến level nào rồi
        if (PlayerPrefs.HasKey("ScenceSAVE"))
        {
            if (controllerPlayer.win)
            {
                // The saved value only rises: winning level 3 with 5 stored leaves 5, while 3
                // stored becomes 4.
                if (PlayerPrefs.GetInt("ScenceSAVE") <= level)
                {
                    PlayerPrefs.SetInt("ScenceSAVE", level+1);
                    PlayerPrefs.Save();
                }
            }
        }
        else
        {
            // On first run this seeds the key with 1.
            PlayerPrefs.SetInt("ScenceSAVE", 1);
        }
        PlayerPrefs.Save();
    }
}
