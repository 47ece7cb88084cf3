// Stand-in for the Unity engine: only the members that the scripts in src/ call, and the player's
// own part (scene objects, message methods, frames, scene loading, input, saved prefs). Not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class ExecuteInEditMode : Attribute { }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) foreach (var script in Scripts()) script.Enable();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) (component as MonoBehaviour)?.Enable();
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        internal IEnumerable<MonoBehaviour> Scripts()
        {
            return components.OfType<MonoBehaviour>().ToList();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        // Awake the first time the object is active, then OnEnable each time it is shown.
        internal void Enable()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            Send("OnEnable");
        }

        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    /// <summary>
    /// The player loop: the live objects of the scene and those kept across scenes, and one frame.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static Action<string> sceneBuilder;

        /// <summary>
        /// A new launch: no objects, time running, prefs read back from their file, a new ad service.
        /// </summary>
        public static void Launch(Action<string> builder)
        {
            objects.Clear();
            sceneBuilder = builder;
            Time.timeScale = 1;
            Application.hasQuit = false;
            PlayerPrefs.Load();
            admob.Admob.instance = null;
        }

        internal static void LoadScene(string name)
        {
            objects.RemoveAll(o => !o.kept);
            sceneBuilder(name);
        }

        // Start once before a script's first Update, then Update on every active, enabled script.
        public static void Frame()
        {
            foreach (var script in Scripts()) if (!script.started) { script.started = true; script.Send("Start"); }
            foreach (var script in Scripts()) if (script.started) script.Send("Update");
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.ToList().SelectMany(o => o.Scripts())
                .Where(s => s.enabled && s.gameObject.activeSelf && objects.Contains(s.gameObject));
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class GUITexture : Behaviour
    {
        // The button's rectangle on screen, from its lower left corner to its upper right one.
        public Vector2 min, max;

        public bool HitTest(Vector2 position)
        {
            return position.x >= min.x && position.x <= max.x && position.y >= min.y && position.y <= max.y;
        }
    }

    public class Sprite : Object { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public enum KeyCode { Escape = 27 }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// The key pressed and the touches of the current frame, set by whoever plays the player.
    /// </summary>
    public static class Input
    {
        public static KeyCode? keyDown;
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static bool hasQuit;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.LoadScene(name);
        }

        public static void Quit()
        {
            hasQuit = true;
            Console.WriteLine("quit");
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    /// <summary>
    /// Saved settings, kept between launches in PlayerPrefs.txt in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();

        public static IEnumerable<string> All { get { return values.Select(v => v.Key + "=" + v.Value); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var i = line.IndexOf('=');
                values[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var text) && int.TryParse(text, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(file, All);
        }
    }

    public static class Resources
    {
        // One Sprite per file in Resources/<path> beside the program, in name order.
        public static Object[] LoadAll(string path)
        {
            return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Imported by MainMenuScript and PauseMenuScript; they call nothing in it.
    public static class SceneManager { }
}
