// Stand-in for the Unity engine: what src/ calls, and a frame loop for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The engine's state and frame loop.
    public static class Engine
    {
        public static List<GameObject> objects = new();
        public static string[] scenes;
        public static Action<string> build;
        public static int scene, next = -1, frame;
        // Held keys, each with the frame it was pressed.
        public static Dictionary<KeyCode, int> keys = new();
        public static bool quit;
        static List<(IEnumerator routine, int due)> routines = new();

        public static void Frame()
        {
            if (next >= 0)
            {
                objects.Clear();
                routines.Clear();
                scene = next;
                next = -1;
                build(scenes[scene]);
            }
            for (int p = 0; p < 3; p++)
            {
                foreach (var script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                {
                    if (script.stage == p && script.gameObject.activeInHierarchy)
                    {
                        script.stage = Math.Min(p + 1, 2);
                        script.Call(new[] { "Awake", "Start", "Update" }[p]);
                    }
                }
            }
            frame++;
            foreach (var waiting in routines.Where(r => r.due <= frame).ToList())
            {
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
        }

        // Runs a coroutine to its next yield, then queues it until its wait is over.
        public static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Waits are counted at a fixed 60 frames per second, so 0.5 s is 30 frames and any
                // other yield waits one frame; Unity instead resumes by elapsed scaled time.
                int frames = routine.Current is WaitForSeconds wait ? (int)(wait.seconds * 60) : 1;
                routines.Add((routine, frame + frames));
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Unlike Unity, which clones the whole object with its components, children and active
        /// state, this copy holds only a name, position and rotation, and it is always active.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Removal happens at once, whereas Unity destroys at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);

        internal void Call(string method, object value = null)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(this, found.GetParameters().Length > 0 ? new[] { value } : null);
        }
    }

    public class GameObject
    {
        public string name;
        public List<Component> components = new();
        public string tag;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // Active, in the scene, and so are its parents.
        public bool activeInHierarchy => activeSelf && Engine.objects.Contains(this) && (transform.parent?.gameObject.activeInHierarchy ?? true);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named method, private or public, on each component.
        public void SendMessage(string method, object value = null) => components.ToList().ForEach(c => c.Call(method, value));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        // 0 before Awake, 1 before Start, 2 once started.
        internal int stage;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public record struct Vector3(float x, float y, float z);

    public struct Quaternion
    {
        /// <summary>
        /// Left at its default of all zeros here, unlike Unity, where identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity;
    }

    public record WaitForSeconds(float seconds);

    public class AudioSource : Component
    {
        public int plays;
        public void Play() => plays++;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public record Collision2D(GameObject gameObject);

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.GetValueOrDefault(key, -1) == Engine.frame;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Ints kept in a key=value text file, loaded at first use.
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, int> values = File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex, string name);

    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.next = index;
        public static void LoadScene(string name) => LoadScene(Array.IndexOf(Engine.scenes, name));
        public static Scene GetActiveScene() => new Scene(Engine.scene, Engine.scenes[Engine.scene]);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new();
    }
}
