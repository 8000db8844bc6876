using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
    private Text text;
    public Text textScoreLv;
    public static int score;
    bool counting;
    public static int countdown;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        counting = true;
        countdown = 3000;
        score = countdown;
    }

    // Update is called once per frame
    void Update()
    {
        //trừ điểm sau thời gian
        if (counting)
        {
            // Counts down one per frame until the level is won, so the speed depends on frame
            // rate.
            if(!controllerPlayer.win)
             countdown--;
        }
        if (countdown <= 0)
        {
            countdown = 0;
            counting = false;
        }
            // After a win, the frozen countdown becomes the level score.
            if (controllerPlayer.win)
        {
            score = countdown;
        }
        text.text = "" + countdown;
        textScoreLv.text = "" + countdown;
    }
}
