// The host, in the engine's place: builds the scenes, runs frames and plays typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static host whose Start and Run are shared by Main and the tests; all game state lives in the
/// Engine static fields, so each call to Start replaces whatever the last run left behind.
/// </summary>
public static class Program
{
    /// <summary>
    /// Prints the menu state, then answers each input line until input ends or Application.Quit
    /// sets Engine.quit.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Start());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    // Build index 0 is an empty first scene, 1 the menu lv0 and 2..25 the levels.
    public static string Start()
    {
        // Range(-1, 26) yields -1 to 24, and -1 becomes "start", so index n + 1 holds "lv" + n;
        // for example, index 4 is "lv3".
        Engine.scenes = Enumerable.Range(-1, 26).Select(n => n < 0 ? "start" : "lv" + n).ToArray();
        Engine.build = Build;
        // LoadScene only records Engine.next; the menu is built inside the first Frame of the
        // "wait 1" run below.
        SceneManager.LoadScene("lv0");
        return Run("wait 1");
    }

    // Runs a typed command and at least one frame; tells the scene and its active objects.
    public static string Run(string command)
    {
        // Splitting into at most two words keeps the rest of the line as one name. For "click
        // Play" the target is Play and frames parses to 0, so one frame runs. For "wait 10" no
        // object is named "10", so the target is null and frames is 10.
        var words = command.Split(' ', 2);
        var target = Find(words.Last());
        int.TryParse(words.Last(), out int frames);
        if (words[0] == "click")
        {
            // A target may have a Button, an OnMouseDown handler, both or neither; the null checks
            // let any of these pass quietly.
            target?.GetComponent<Button>()?.onClick.Invoke();
            target?.SendMessage("OnMouseDown");
        }
        else if (words[0] == "touch" && target != null)
        {
            var collider = target.GetComponent<Collider2D>();
            // A target with no Collider2D counts as a non-trigger, so the player gets
            // OnCollisionEnter2D with a Collision2D wrapping the target.
            bool trigger = collider?.isTrigger == true;
            Find("Player")?.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? collider : new Collision2D(target));
        }
        else if (words[0] == "escape")
        {
            // The press is stamped with the current frame, and Input.GetKeyDown matches only while
            // Engine.frame still equals it. So with "escape 2" only the first frame's Update sees
            // the key, because frame++ follows the Update pass.
            Engine.keys[KeyCode.Escape] = Engine.frame;
        }
        for (int i = 0; i < Math.Max(1, frames); i++)
        {
            Engine.Frame();
        }
        // Clearing afterwards keeps a press from leaking into the next command.
        Engine.keys.Clear();
        // Objects appear in creation order, and a Text object is shown as name=text.
        var shown = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name + (o.GetComponent<Text>() is Text text ? "=" + text.text : ""));
        // The scene name always comes first, which the tests read as word 0.
        return string.Join(" ", shown.Prepend(SceneManager.GetActiveScene().name));
    }

    /// <summary>
    /// Only active objects match, so a hidden popup's children cannot be clicked or touched.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        // The initializer sets activeSelf after the constructor has already added the object to
        // Engine.objects, so hidden prefabs are still listed, just inactive.
        var made = new GameObject(name) { activeSelf = active };
        made.transform.parent = parent?.transform;
        return made;
    }

    static GameObject Button(string name, UnityAction click, GameObject parent = null, bool active = true)
    {
        var made = Make(name, parent, active);
        made.AddComponent<Button>().onClick.AddListener(click);
        return made;
    }

    /// <summary>
    /// Text is added before T, so T's object already has the Text that GetComponent&lt;Text&gt;
    /// finds; T is returned so the caller can set its fields.
    /// </summary>
    static T Text<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<Text>().gameObject.AddComponent<T>();

    // Each scene's objects, and the fields that the Inspector would set.
    static void Build(string scene)
    {
        if (scene == "lv0")
        {
            var menu = new GameObject("Menu").AddComponent<buttonStatGame>();
            menu.pop = Make("LevelPopup", null, false);
            Button("Cancel", menu.Cancel, menu.pop);
            // Locks exist for levels 2 to 24, which is 23 entries stored at n - 2, from 0 to 22.
            menu.clock = new GameObject[23];
            for (int n = 1; n <= 24; n++)
            {
                var level = Make("lv" + n, menu.pop);
                level.AddComponent<Button>();
                // i is the build index of scene "lv" + n; for example, n = 3 gives i = 4, which is
                // "lv3".
                level.AddComponent<buttonLV>().i = n + 1;
                if (n > 1)
                    menu.clock[n - 2] = Make("lock" + n, level);
            }
            Button("Play", menu.play);
            Button("Level1", menu.btnlv1);
            Button("Rate", menu.Rate);
            menu.btnOnS = Button("SoundOn", menu.Onsound);
            // SoundOff starts hidden, so only one of the two sound buttons is shown at first.
            menu.btnOffS = Button("SoundOff", menu.OffSound, null, false);
        }
        else if (scene != "start")
        {
            // Prefabs are hidden objects that Instantiate copies.
            var controller = new GameObject("Controller").AddComponent<buttonController>();
            // The popup starts inactive, so Home, Next and LevelScore, being its children, stay
            // hidden with it.
            controller.popWin = Make("WinPopup", null, false);
            Button("Home", controller.home, controller.popWin);
            Button("Next", controller.Next, controller.popWin);
            Button("Replay", controller.Replay);
            Text<ScoreManager>("Total");
            Text<Score>("Score").textScoreLv = Make("LevelScore", controller.popWin).AddComponent<Text>();
            Text<TextLevel>("Level");
            var player = new GameObject("Player");
            player.AddComponent<AudioSource>();
            player.AddComponent<controllerPlayer>().Heart = Make("Heart", null, false);
            // Touching IceGirl, whose collider is a trigger, sends OnTriggerEnter2D; Enemy's plain
            // collider makes touch send OnCollisionEnter2D.
            new GameObject("IceGirl") { tag = "IceGirl" }.AddComponent<Collider2D>().isTrigger = true;
            new GameObject("Enemy") { tag = "enemy" }.AddComponent<Collider2D>();
            var block = new GameObject("Block");
            // A tested position, so the Leaf clone's placement can be checked against it.
            block.transform.position = new Vector3(2, 1, 0);
            var destroy = block.AddComponent<DesTroyOBject>();
            destroy.audio = block.AddComponent<AudioSource>();
            destroy.leaf = Make("Leaf", null, false);
        }
    }
}
