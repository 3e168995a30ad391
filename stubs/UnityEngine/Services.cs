// Stands in for UnityEngine's services: Debug, Time, Application, Screen, Input, PlayerPrefs, Resources, Sprite, Texture2D, Animator, Canvas, SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public enum LogType { Error = 0, Log = 3, Exception = 4 }
    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }
    public enum ScreenOrientation { LandscapeLeft = 3 }
    public enum KeyCode { Escape = 27 }
    public sealed class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message?.ToString() ?? "Null"); }
        public static void LogError(object message) { Write(LogType.Error, message?.ToString() ?? "Null"); }
        public static void LogException(Exception e) { Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? ""); }
        static void Write(LogType type, string text, string stack = "")
        {
            lock (Engine.Log) Engine.Log.Add(text);
            Engine.LogSink?.Invoke(type, type == LogType.Exception ? text + "\n" + stack : text);
            Application.LogCallback cb = Application.logCallback;
            if (cb != null) { Application.logCallback = null; try { cb(text, stack, type); } finally { Application.logCallback = cb; } }
        }
    }

    /// <summary>Simulated time: it advances only as the engine steps frames.</summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;
        internal static void Reset() { time = deltaTime = 0; frameCount = 0; timeScale = 1f; }
        /// <summary>
        /// Every frame lasts the same fixed time, scaled by timeScale, where Unity measures the
        /// real time between frames.
        /// </summary>
        internal static void Advance() { frameCount++; deltaTime = Engine.FrameTime * timeScale; time += deltaTime; }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback logCallback;
        /// <summary>The platform the game is built for: Android (Play Store, the back key).</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// The version and identifier are fixed strings, where Unity reads them from the player
        /// settings of the build.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "com.example.teenpatti"; } }
        /// <summary>The data folder (TEENPATTI_DATA).</summary>
        public static string persistentDataPath { get { return StandIn.Settings.DataFolder; } }
        public static void Quit() { Engine.QuitRequested = true; }
        /// <summary>No browser: the address goes to the log and the console.</summary>
        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Debug.Log("OpenURL " + url);
            Console.WriteLine("OpenURL " + url);
        }
        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    /// <summary>No keyboard or touch reaches the headless player: the console clicks buttons and presses keys (Engine.Press).</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.pressedKey == key && Engine.pressedFrame == Time.frameCount; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JToken> values;
        static string loadedFrom;
        static string FilePath { get { return Path.Combine(StandIn.Settings.DataFolder, "PlayerPrefs.json"); } }
        static Dictionary<string, JToken> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(path)) : new Dictionary<string, JToken>();
                    loadedFrom = path;
                }
                return values;
            }
        }
        internal static void Reset() { values = null; }
        /// <summary>
        /// Every Set writes the whole file at once, where Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        static void Set(string key, JToken v) { Values[key] = v; Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented)); }

        public static void SetString(string key, string value) { Set(key, new JValue(value ?? "")); }
        public static void SetInt(string key, int value) { Set(key, new JValue(value)); }
        public static void SetFloat(string key, float value) { Set(key, new JValue((double)value)); }
        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JToken v) && v.Type == JTokenType.String ? (string)v : defaultValue;
        }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JToken v) && v.Type == JTokenType.Integer ? (int)v : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JToken v) && v.Type == JTokenType.Float ? (float)v : defaultValue;
        }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>Reads the size of PNG bytes (nothing is drawn headless); false for anything else.</summary>
        public bool LoadImage(byte[] bytes)
        {
            // Only PNG bytes are read, and only for their size, where Unity also decodes JPG data
            // and fills the texture with the pixels.
            if (bytes == null || bytes.Length < 24 || bytes[0] != 0x89 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return false;
            width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
            height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
            return true;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
        }
        internal static Sprite Blank(string name)
        {
            return new Sprite { texture = new Texture2D(100, 100) { name = name }, rect = new Rect(0, 0, 100, 100), pivot = new Vector2(50, 50), name = name };
        }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>
        /// The state name is ignored and nothing plays, where Unity switches the Animator to that
        /// state.
        /// </summary>
        public void Play(string stateName) { }
    }

    public sealed class Canvas : Behaviour { }

    /// <summary>Loads assets from the Resources folder next to the assembly: prefabs as Resources/NAME.json; missing art is a blank placeholder.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static void Reset() { cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (File.Exists(file) && type.IsAssignableFrom(typeof(GameObject)))
            {
                if (!cache.TryGetValue(path, out Object prefab) || !prefab) cache[path] = prefab = BuildPrefab(JObject.Parse(File.ReadAllText(file)), null);
                return prefab;
            }
            // A missing sprite or texture becomes a blank 100 by 100 placeholder, where Unity
            // returns null for a path it can't find.
            if (type == typeof(Sprite)) return Sprite.Blank(path);
            if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Object)) return new Texture2D(100, 100) { name = path };
            return null;
        }

        // A prefab: { "name": ..., "active": true, "components": ["TypeName"...], "children": [ ...prefabs ] }.
        static GameObject BuildPrefab(JObject spec, GameObject parent)
        {
            Engine.assetMode = true;
            try
            {
                var g = new GameObject((string)spec["name"]);
                g.active = (bool?)spec["active"] ?? true;
                if (parent != null) { g.transform.parentRef = parent.transform; parent.transform.children.Add(g.transform); }
                foreach (JObject child in spec["children"] ?? new JArray()) BuildPrefab(child, g);
                foreach (string typeName in spec["components"] ?? new JArray())
                {
                    Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(x => x != null)
                        ?? throw new InvalidOperationException("Prefab " + spec["name"] + ": no component type " + typeName);
                    g.AddComponent(t);
                }
                return g;
            }
            finally { if (parent == null) Engine.assetMode = false; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of this frame (or at the start of the next one), as Unity does.</summary>
        public static void LoadScene(string sceneName)
        {
            int index = Engine.SceneIndex(sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else Engine.RequestLoad(index);
        }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName(Engine.ActiveSceneIndex), buildIndex = Engine.ActiveSceneIndex }; }
    }
}
