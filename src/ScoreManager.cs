using UnityEngine;
using UnityEngine.UI;
public class ScoreManager : MonoBehaviour
{
    private Text text;
    private bool addScore;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        addScore = true;
    }

    // Update is called once per frame
    void Update()
    {
        //cộng tổng điểm khi qua màn và lưu nó lại
        if (PlayerPrefs.HasKey("ScoreTT"))
        {
            if (controllerPlayer.win)
            {
                // addScore makes a win add the level score to the total only once per scene load.
                if (addScore)
                {
                    PlayerPrefs.SetInt("ScoreTT", PlayerPrefs.GetInt("ScoreTT") + Score.countdown);
                    PlayerPrefs.Save();
                    addScore = false;
                }
            }
        }
        else
        {
            // First run creates the total at 0; adding can start from the next frame.
            PlayerPrefs.SetInt("ScoreTT", 0);
        }
        PlayerPrefs.Save();

        text.text = "" + PlayerPrefs.GetInt("ScoreTT");
    }
}
