// Stand-in for the Unity engine (not Unity itself): time, logging, input, saved preferences,
// paths, assets, audio and the Android bridge, with only the members that the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 seconds in this stub, unlike Unity, where it is the time the last frame
        /// took, so timers and movement here advance by the same step every frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Also records each message in Host.Logs, which Unity's Debug.Log does not do;
            // LogError does the same with an ERROR prefix.
            Host.Logs.Add(message.ToString());
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Host.Logs.Add("ERROR " + message);
            Console.Error.WriteLine("ERROR " + message);
        }
    }

    // Unity's own numbers; none is 10, which the TV remote's centre key sends.
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Menu = 319, Mouse0 = 323, Mouse1 = 324, JoystickButton0 = 330
    }

    public static class Input
    {
        private static HashSet<KeyCode> next = new HashSet<KeyCode>();
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> before = new HashSet<KeyCode>();

        internal static void Hold(params KeyCode[] keys)
        {
            next = new HashSet<KeyCode>(keys);
        }

        internal static void NextFrame()
        {
            before = held;
            held = next;
            KeyCode down = held.FirstOrDefault(k => !before.Contains(k));
            Event.current.keyCode = down;
        }

        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static bool anyKeyDown { get { return held.Any(k => !before.Contains(k)); } }
        public static bool anyKey { get { return held.Count > 0; } }
    }

    public class Event
    {
        public static readonly Event current = new Event();
        public KeyCode keyCode;
    }

    public static class Application
    {
        /// <summary>The folder whose assets/ holds the game's data files.</summary>
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
        /// <summary>A writable folder kept between starts.</summary>
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
    }

    // Kept in a file under persistentDataPath, written at each change.
    public static class PlayerPrefs
    {
        private class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
        private static Store store;
        private static string file;

        internal static void Forget()
        {
            store = null;
        }

        private static Store Load()
        {
            string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (store == null || file != path)
            {
                file = path;
                store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
            }
            return store;
        }

        private static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key)
        {
            int v;
            return Load().ints.TryGetValue(key, out v) ? v : 0;
        }

        public static string GetString(string key)
        {
            string v;
            return Load().strings.TryGetValue(key, out v) ? v : "";
        }

        public static void SetInt(string key, int value)
        {
            Load().ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Load().strings[key] = value;
            Save();
        }
    }

    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        // The channel's activity and billing SDK are not here: each call is printed and answered by
        // nothing, so no payment is ever reported as made; the Java side's answers come only from the
        // game's own result methods, called by whoever plays that side.
        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className) : base(className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            // Gives a new object named after the class and field instead of reading a Java static
            // field as Unity does, so no Java is involved.
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
    }

    public class AssetBundle : Object
    {
        public Object mainAsset;

        // Plain: the bundle's main asset is its bytes.
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
        {
            AssetBundle bundle = new AssetBundle { mainAsset = new TextAsset { bytes = binary } };
            return new AssetBundleCreateRequest { isDone = true, assetBundle = bundle };
        }
    }

    public class AssetBundleCreateRequest
    {
        public bool isDone;
        public AssetBundle assetBundle;
    }

    public static class Resources
    {
        /// <summary>
        /// Empty in this stub, so nothing is unloaded, whereas Unity frees assets that are no
        /// longer referenced.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
