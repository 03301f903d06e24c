// Stand-in of the Unity engine's player loop and its static services (Application, PlayerPrefs,
// Input, Screen, Resources, Debug), for running the game's scripts off the engine. Engine is the
// host side: the program that plays the engine's part registers scenes and prefabs, feeds input
// and runs frames through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static float time;
        public static int frame;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingLevel;
        static bool loading;
        internal static Vector2[] touches = new Vector2[0];
        internal static int touchFrame;
        internal static KeyCode? key;
        internal static int keyFrame;

        // Forgets every object, scene, prefab, saved value and input.
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            prefabs.Clear();
            scenes.Clear();
            PlayerPrefs.values.Clear();
            PlayerPrefs.file = null;
            Application.loadedLevelName = pendingLevel = null;
            touches = new Vector2[0];
            key = null;
            time = frame = 0;
        }

        public static void Scene(string name, Action build) => scenes[name] = build;

        // A prefab: an asset outside the scene until it is instantiated.
        public static GameObject Asset(string name)
        {
            return new GameObject(name) { asset = true };
        }

        public static void Prefab(string path, Object prefab) => prefabs[path] = prefab;

        // Live scene objects: not assets, not destroyed, active in the hierarchy.
        public static IEnumerable<GameObject> Live() => objects.Where(go => go.activeInHierarchy && !go.IsAsset).ToList();

        // Destroys what the last scene left, unless kept, then builds the scene and wakes it, as a load does.
        public static void Load(string name)
        {
            foreach (GameObject go in objects.ToList())
            {
                if (!go.IsAsset && !go.transform.root.gameObject.keep)
                {
                    Remove(go);
                }
            }
            Application.loadedLevelName = name;
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList())
            {
                Wake(go);
            }
        }

        public static void Touch(params Vector2[] points)
        {
            touches = points;
            touchFrame = frame + 1;
        }

        public static void Release() => touches = new Vector2[0];

        public static void Key(KeyCode code)
        {
            key = code;
            keyFrame = frame + 1;
        }

        // One frame of 0.02 s: Start, FixedUpdate and Update of the live scripts, the Invokes that are
        // due, then a level load asked for during the frame.
        public static void Frame()
        {
            frame++;
            time += FrameTime;
            List<MonoBehaviour> live = Live().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
            foreach (string method in new[] { "Start", "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour b in live.Where(b => b.enabled && !b.Dead && b.gameObject.activeInHierarchy))
                {
                    if (method != "Start" || !b.started)
                    {
                        b.started = true;
                        Call(b, method, null);
                    }
                }
            }
            for (var due = invokes.Find(i => i.time <= time + 0.001f); due.method != null; due = invokes.Find(i => i.time <= time + 0.001f))
            {
                invokes.Remove(due);
                if (!due.target.Dead)
                {
                    Call(due.target, due.method, null);
                }
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy || go.IsAsset)
            {
                return;
            }
            foreach (Component c in go.components.ToList())
            {
                if (!c.awoken && c is MonoBehaviour)
                {
                    c.awoken = true;
                    Call(c, "Awake", null);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        // Calls a script's method by name, private ones included, as the engine does.
        internal static void Call(Component target, string name, object value)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum SystemLanguage { English, French, German, Russian, Portuguese, Spanish, Japanese, Korean, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        public static string loadedLevelName;
        public static int targetFrameRate;
        // Off a phone; the host may set Android.
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        // Follows the machine's LANG, such as fr_FR.UTF-8; the host may set it.
        public static SystemLanguage systemLanguage = Language(Environment.GetEnvironmentVariable("LANG") ?? "");

        static SystemLanguage Language(string lang)
        {
            string[] codes = { "en", "fr", "de", "ru", "pt", "es", "ja", "ko", "zh", "zh_TW" };
            int i = Array.LastIndexOf(codes, lang.StartsWith("zh_TW") ? "zh_TW" : lang.Split('_', '.')[0]);
            return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
        }

        // The level loads at the end of the frame.
        public static void LoadLevel(string name) => Engine.pendingLevel = name;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();
        internal static string file;

        // Host side: keeps the values in this file, a "key value" line each, from launch to launch.
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split(' ')))
                {
                    values[kv[0]] = int.Parse(kv[1]);
                }
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(kv => kv.Key + " " + kv.Value));
            }
        }
    }

    public enum TouchPhase { Began, Stationary }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Length;

        // Began on the touch's first frame, then Stationary until released.
        public static Touch GetTouch(int index) => new Touch
        {
            position = Engine.touches[index],
            phase = Engine.frame == Engine.touchFrame ? TouchPhase.Began : TouchPhase.Stationary
        };

        public static bool GetKeyDown(KeyCode code) => Engine.key == code && Engine.frame == Engine.keyFrame;
    }

    public static class Screen
    {
        public static int width = 1280;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // A registered prefab, else a text file under Resources/ in the program's folder.
        public static Object Load(string path)
        {
            if (Engine.prefabs.TryGetValue(path, out Object prefab))
            {
                return prefab;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
