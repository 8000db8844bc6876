/*
 * Each test clears the stored prefs, optionally seeds "ScenceSAVE", rebuilds the menu with
 * Program.Start and then asserts on word lists. In those lists word 0 is the scene name and the
 * rest are the active objects. Engine and PlayerPrefs are static, so the tests depend on Start to
 * reset the scene and the saved values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Plays the game through the host's typed commands, as a player would.
public class GameTests
{
    /// <summary>
    /// Texts hold no spaces, so each "name=text" entry stays one word.
    /// </summary>
    static string[] Run(string command) => Program.Run(command).Split(' ');

    /// <summary>
    /// Finds the first object with that name, active or not.
    /// </summary>
    static AudioSource Sound(string name) => Engine.objects.First(o => o.name == name).GetComponent<AudioSource>();

    static void Start(int progress = 0)
    {
        // Clears only the values in memory, so progress saved by an earlier test cannot carry
        // over.
        PlayerPrefs.DeleteAll();
        if (progress > 0)
            PlayerPrefs.SetInt("ScenceSAVE", progress);
        Program.Start();
    }

    [Fact]
    public void LocksHideUpToSavedProgressAndLevelButtonsLoadTheirLevels()
    {
        Start();
        Assert.Contains("lock2", Run("click Play"));
        // With progress 4, lock4 is hidden and lock5 is still shown.
        Start(4);
        var shown = Run("click Play");
        Assert.DoesNotContain("lock4", shown);
        Assert.Contains("lock5", shown);
        Assert.Equal("lv3", Run("click lv3")[0]);
        Start();
        Assert.Equal("lv1", Run("click Level1")[0]);
    }

    [Fact]
    public void CancelAndEscapeHideThePopupAndEscapeQuitsWhenNoneIsOpen()
    {
        Start();
        Run("click Play");
        Assert.DoesNotContain("LevelPopup", Run("click Cancel"));
        Run("click Play");
        Assert.DoesNotContain("LevelPopup", Run("escape 2"));
        Assert.False(Engine.quit);
        Run("escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SoundButtonsPauseAndResumeAudioAndSwap()
    {
        Start();
        Assert.DoesNotContain("SoundOn", Run("click SoundOn"));
        Assert.True(AudioListener.pause);
        Assert.DoesNotContain("SoundOff", Run("click SoundOff"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void CountdownFallsOneAFrameAndStopsAtZero()
    {
        Start();
        // The click's single frame builds lv1 and runs Awake, Start and Update in that same frame,
        // so one tick has already passed.
        Assert.Contains("Score=2999", Run("click Level1"));
        Assert.Contains("Score=2989", Run("wait 10"));
        Assert.Contains("Score=0", Run("wait 3000"));
    }

    [Fact]
    public void TouchingTheGirlWinsOnceAndSavesTheScoreAndProgress()
    {
        Start();
        Run("click Level1");
        var sound = Sound("Player");
        var shown = Run("touch IceGirl");
        Assert.Equal(1, sound.plays);
        // Heart(Clone) is last because Instantiate appends its copy to Engine.objects.
        Assert.Equal(new[] { "Enemy", "Block", "Heart(Clone)" }, shown.TakeLast(3));
        // Counting the touch command's own frame, the popup appears only on the 60th frame.
        Assert.DoesNotContain("WinPopup", Run("wait 58"));
        shown = Run("wait 1");
        Assert.Contains("LevelScore=2999", shown);
        Assert.Contains("Total=2999", shown);
        Assert.Equal(2, PlayerPrefs.GetInt("ScenceSAVE"));
        Assert.Equal("lv2", Run("click Next")[0]);
    }

    [Fact]
    public void ReplayingAnEarlierLevelKeepsProgressAndHomeReplayLoadTheirScenes()
    {
        Start(5);
        Run("click Level1");
        Run("touch IceGirl");
        Assert.Contains("Player", Run("click Replay"));
        Run("touch IceGirl");
        Run("wait 60");
        Assert.Equal("lv0", Run("click Home")[0]);
        // Winning level 1 leaves the saved progress of 5 unchanged.
        Assert.Equal(5, PlayerPrefs.GetInt("ScenceSAVE"));
    }

    [Fact]
    public void TouchingAnEnemyRestartsTheLevel()
    {
        Start();
        Run("click Level1");
        Run("wait 10");
        // The level restarts fresh: the total is back to 0 and the countdown stands one tick in.
        Assert.Equal(new[] { "lv1", "Controller", "Replay", "Total=0", "Score=2999" }, Run("touch Enemy").Take(5));
    }

    [Fact]
    public void ClickedBlockPlaysItsSoundLeavesALeafAndGoes()
    {
        Start();
        Run("click Level1");
        var sound = Sound("Block");
        Assert.Equal("Leaf(Clone)", Run("click Block").Last());
        Assert.Equal(1, sound.plays);
        // The newest object is the leaf's clone, placed where the block was.
        Assert.Equal(sound.transform.position, Engine.objects.Last().transform.position);
    }
}
