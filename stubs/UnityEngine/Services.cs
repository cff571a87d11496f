// Stand-in of the Unity engine (not Unity itself): time, input, screen, camera, saved prefs, JSON,
// the log, the application, scene loading and the inspector's markers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Static services backed by the console, a text file and calls from the host instead of a
    /// device, a window and the platform's preference store.
    /// </summary>
    public static class Time
    {
        /// <summary>Kept across scene loads, as in Unity.</summary>
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>No browser here: prints the address.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 720;
        public static int height { get; private set; } = 1280;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>The pointer, set by the host for the next frame.</summary>
    public static class Input
    {
        static bool down, held, up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is tracked; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        public static void Press(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            down = held = true;
        }

        public static void Move(float x, float y) { mousePosition = new Vector3(x, y, 0); }

        public static void Release()
        {
            held = false;
            up = true;
        }

        internal static void EndFrame() { down = up = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        /// <summary>Screen pixels to world units through the orthographic view.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
            var p = transform.position;
            return new Vector3(p.x + (screen.x / Screen.width - 0.5f) * width, p.y + (screen.y / Screen.height - 0.5f) * height, p.z + screen.z);
        }
    }

    /// <summary>Saved values, kept in a file in the working folder so that they outlive the program.</summary>
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FileName))
                    foreach (var line in File.ReadAllLines(FileName))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        static void Set(string key, string value)
        {
            if (Values.TryGetValue(key, out var old) && old == value) return;
            Values[key] = value;
            // Each change is written to the file at once, where Unity writes prefs on Save or when
            // the application quits.
            Save();
        }

        static void Save() { File.WriteAllLines(FileName, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value))); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class JsonUtility
    {
        /// <summary>The public fields, e.g. {"name":"A","score":5}.</summary>
        public static string ToJson(object obj)
        {
            // System.Text.Json also writes public properties, which Unity's JsonUtility leaves
            // out.
            return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
        }
    }

    [AttributeUsage(AttributeTargets.All)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    /// <summary>
    /// The attribute is only a marker: AddComponent never reads it, where Unity also adds the
    /// required component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame; an unknown name logs an error and changes nothing.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
