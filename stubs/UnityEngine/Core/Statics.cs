// Stand-in for Unity's static services (no engine here): Time, Input, Debug, Application, PlayerPrefs, Screen, QualitySettings, AudioListener, input types and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public const float FrameSeconds = 1f / 60f;
        internal static double now, unscaledNow, levelLoadTime;
        static float scale = 1;
        public static int frameCount { get; private set; }
        public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
        /// <summary>
        /// Every frame counts as exactly 1/60 s of game time (times timeScale), whereas Unity
        /// measures the real time the last frame took.
        /// </summary>
        public static float deltaTime => FrameSeconds * scale;
        public static float time => (float)now;
        public static float realtimeSinceStartup => (float)unscaledNow;
        public static float timeSinceLevelLoad => (float)(now - levelLoadTime);
        internal static void BeginFrame() { frameCount++; now += deltaTime; unscaledNow += FrameSeconds; }
        internal static void EngineReset() { now = unscaledNow = levelLoadTime = 0; scale = 1; frameCount = 0; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Menu = 319,
    }

    // Input as the host sets it (UnityHost.PressKey/SetAxis/SetTouches).
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();     // queued for the next frame
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), prevHeld = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Touch[] touchList = new Touch[0];
        internal static Vector3 mouse;
        internal static void BeginFrame()
        {
            prevHeld = held;
            held = new HashSet<KeyCode>(pressed);
            pressed.Clear();
        }
        internal static void EngineReset() { pressed.Clear(); held = new HashSet<KeyCode>(); prevHeld = new HashSet<KeyCode>(); axes.Clear(); touchList = new Touch[0]; mouse = Vector3.zero; }

        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => held.Contains(k) && !prevHeld.Contains(k);
        public static float GetAxisRaw(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static Vector3 mousePosition => mouse;
        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index) => touchList[index];
    }


    public static class Debug
    {
        static void Write(string prefix, object message) => Console.Out.WriteLine(prefix + (message?.ToString() ?? "Null"));
        public static void Log(object message) => Write("", message);
        /// <summary>
        /// The context object is ignored here, while Unity uses it to highlight that object in the
        /// Editor console.
        /// </summary>
        public static void Log(object message, Object context) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogWarning(object message, Object context) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogError(object message, Object context) => Write("Error: ", message);
        public static void LogException(Exception e)
        {
            string where = e.StackTrace?.Split('\n')[0].Trim() ?? "";
            Write("Exception: ", $"{e.GetType().Name}: {e.Message} {where}");
        }
        public static void LogException(Exception e, Object context) => LogException(e);
    }


    public static class Application
    {
        public static string persistentDataPath { get { Directory.CreateDirectory(UnityHost.SaveFolder); return UnityHost.SaveFolder; } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Unlike Unity, nothing closes: the call only logs and raises the host's quit flag.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); UnityHost.QuitRequested = true; }
        internal static void EngineReset() { targetFrameRate = -1; }
    }

    // In memory only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int def = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : def;
        public static void DeleteAll() => prefs.Clear();
    }


    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280×720 here, while Unity reports the actual window or screen
        /// size.
        /// </summary>
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        internal static void EngineReset() { width = 1280; height = 720; }
    }

    public static class QualitySettings
    {
        static int level = 2;
        /// <summary>
        /// Always these three names here; Unity returns the levels set up in the project's quality
        /// settings.
        /// </summary>
        public static string[] names => new[] { "Low", "Medium", "High" };
        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
        /// <summary>
        /// applyExpensiveChanges is ignored here, and the stored level changes nothing else.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
        internal static void EngineReset() { level = 2; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
        internal static void EngineReset() { volume = 1; pause = false; }
    }

    // Inspector attributes: markers only.
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public readonly float height; public SpaceAttribute() { height = 8; } public SpaceAttribute(float height) { this.height = height; } }
}
