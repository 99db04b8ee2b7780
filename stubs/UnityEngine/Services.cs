// Stand-in for Unity's static services (UnityEngine): Time, Input, PlayerPrefs, Application, Screen,
// QualitySettings, Debug and JsonUtility. Input and the screen are set by the HOST; PlayerPrefs persist to a file.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float time { get { return (float)EngineLoop.now; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>(), keys = new HashSet<string>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseDown = new HashSet<int>();

        /// <summary>
        /// An axis that was never set reads 0 in this stub, unlike Unity, which throws an
        /// ArgumentException for an axis its input manager does not define.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
        public static bool GetKey(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
        public static Vector3 mousePosition { get; set; }

        /// <summary>HOST: input as the player gives it. Presses (key, mouse button) last one Step.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetButton(string buttonName, bool held) { if (held) buttons.Add(buttonName); else buttons.Remove(buttonName); }
        public static void SetKey(string name, bool held) { if (held) keys.Add(name); else keys.Remove(name); }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static void PressMouseButton(int button) { mouseDown.Add(button); }

        internal static void EndStep() { keysDown.Clear(); mouseDown.Clear(); }
        internal static void Clear() { axes.Clear(); buttons.Clear(); keys.Clear(); EndStep(); mousePosition = Vector3.zero; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
        internal static void Drop() { values = null; }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "unity-standin-data");
        /// <summary>HOST sets the folder; the saved prefs are read from it on their next use. It exists, as Unity's does.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; PlayerPrefs.Drop(); }
        }
        public static int targetFrameRate { get; set; }
        public static void Quit() { EngineLoop.QuitRequested = true; }
        public static void LoadLevel(int index) { EngineLoop.pendingScene = EngineLoop.SceneList[index]; }
        public static void LoadLevel(string name) { EngineLoop.pendingScene = name; }
    }

    public static class Screen
    {
        /// <summary>HOST: the screen size.</summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class QualitySettings
    {
        /// <summary>HOST: the quality level.</summary>
        public static int level;
        public static int GetQualityLevel() { return level; }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json writes public properties as well as fields, unlike Unity's JsonUtility,
        /// which serializes fields only.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineLoop.pendingScene = sceneName; }
        /// <summary>
        /// The mode is ignored here, so Additive replaces the scene just as Single does, unlike
        /// Unity, where Additive loads the scene alongside those already open.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { EngineLoop.pendingScene = sceneName; }
    }
}

namespace UnityEngine.VR
{
    public static class VRSettings
    {
        public static bool enabled { get; set; }
        public static float renderScale { get; set; }
    }

    public static class InputTracking
    {
        /// <summary>HOST: how many recenters were asked for.</summary>
        public static int recenterCount;
        public static void Recenter() { recenterCount++; }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        Vector3? path;
        /// <summary>The agent's own position until SetDestination gives it a path.</summary>
        public Vector3 destination { get { return path ?? transform.position; } }

        /// <summary>
        /// No path is planned in this stub: the target is stored and true returned on every call,
        /// whereas Unity can return false when the destination request fails.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            path = target;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        float fromAlpha = 1, toAlpha = 1, fadeStart, fadeTime;
        public Color color = new Color(1, 1, 1);

        /// <summary>HOST: the alpha a CrossFadeAlpha has reached by now.</summary>
        public float alpha
        {
            get { return fadeTime <= 0 ? toAlpha : Mathf.Lerp(fromAlpha, toAlpha, (Time.time - fadeStart) / fadeTime); }
        }
        /// <summary>
        /// ignoreTimeScale is not read here, unlike Unity, where it picks unscaled over scaled time
        /// for the fade.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fromAlpha = this.alpha;
            toAlpha = alpha;
            fadeStart = Time.time;
            fadeTime = duration;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class RawImage : Graphic { }

    public class Slider : Behaviour
    {
        float current;
        /// <summary>HOST: the slider's range.</summary>
        public float minValue = 0, maxValue = 1;
        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }
}
