using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
    private Text text;
    public Text textScoreLv;
    public static int score;
    bool yes;
    public static int i;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        yes = true;
        i = 3000;
        score = i;
    }

    // Update is called once per frame
    void Update()
    {
        //trừ điểm sau thời gian
        if (yes)
        {
            // Counts down one per frame until the level is won, so the speed depends on frame
            // rate.
            if(!controllerPlayer.win)
             i--;
        }
        if (i <= 0)
        {
            i = 0;
            yes = false;
        }
            // After a win, the frozen countdown becomes the level score.
            if (controllerPlayer.win)
        {
            score = i;
        }
        text.text = "" + i;
        textScoreLv.text = "" + i;
    }
}
