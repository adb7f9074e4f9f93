// Engine stand-in: the engine's static services (Time, Input, PlayerPrefs in memory, Application,
// Resources, Screen, Debug, the immediate-mode GUI that only records what it is asked to draw) and
// the attributes that the scripts carry. A plain replacement, not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime = 0.02f;

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0 ? 0 : value; }
        }

        internal static void BeginFrame(float seconds)
        {
            deltaTime = seconds * scale;
            realtimeSinceStartup += seconds;
        }

        internal static void EndFrame()
        {
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1;
            deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = 0;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 acceleration { get; internal set; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return Engine.downNow.Contains(key); }
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
        /// <summary>
        /// An axis with no value set gives 0 here. Unity throws an ArgumentException for an axis
        /// that is not defined in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        internal static void Reset()
        {
            touches = new Touch[0];
            axes.Clear();
            acceleration = Vector3.zero;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        internal static int quitRequests;
        internal static readonly List<string> openedURLs = new List<string>();

        public static string loadedLevelName { get; internal set; }
        public static bool isLoadingLevel { get; internal set; }

        public static void LoadLevel(string name) { Engine.LoadLevel(name); }

        /// <summary>Recorded for the host; the behaviours get OnApplicationQuit as the player sends it.</summary>
        public static void Quit()
        {
            quitRequests++;
            foreach (GameObject go in Engine.Objects())
                Engine.SendMessage(go, "OnApplicationQuit", null, false);
        }

        /// <summary>
        /// Only records the address for a host to inspect; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { openedURLs.Add(url); }

        internal static void Reset()
        {
            quitRequests = 0;
            openedURLs.Clear();
            loadedLevelName = string.Empty;
            isLoadingLevel = false;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object o) ? o : null; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>
    /// Reports a fixed 1280 by 720 by default, instead of the real window size that Unity reports.
    /// </summary>
    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        internal static void Reset()
        {
            width = 1280;
            height = 720;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    /// <summary>Writes to the console's error stream, so that a host's own output stays readable.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    public static class GUI
    {
        internal static List<string> drawnLastFrame = new List<string>();
        static List<string> drawing = new List<string>();
        internal static readonly List<string> clicks = new List<string>();
        static List<string> clicksThisPass = new List<string>();

        /// <summary>
        /// Stored but ignored by this GUI, which only records text. In Unity these fields affect
        /// draw order and tint.
        /// </summary>
        public static int depth;
        public static Color backgroundColor = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        internal static void BeginPass()
        {
            drawing = new List<string>();
            clicksThisPass = new List<string>(clicks);
            clicks.Clear();
            matrix = Matrix4x4.identity;
        }

        internal static void EndPass() { drawnLastFrame = drawing; }

        internal static void Reset()
        {
            drawnLastFrame = new List<string>();
            drawing = new List<string>();
            clicks.Clear();
            clicksThisPass.Clear();
            depth = 0;
            backgroundColor = Color.white;
            matrix = Matrix4x4.identity;
        }

        static bool Clicked(string text) { return text != null && clicksThisPass.Remove(text); }

        public static void Label(Rect position, string text) { drawing.Add(text); }
        public static void Label(Rect position, string text, GUIStyle style) { drawing.Add(text); }
        public static void Box(Rect position, string text, GUIStyle style) { drawing.Add(text); }
        public static void BeginGroup(Rect position, string text, GUIStyle style) { drawing.Add(text); }
        public static void EndGroup() { }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        /// <summary>
        /// Returns true only while a click queued under this exact text is still left for this
        /// pass, and each queued click is used up by one button. Unity decides clicks by where the
        /// pointer falls within the rectangle.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawing.Add(text);
            return Clicked(text);
        }

        public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style)
        {
            string name = image == null ? null : image.name;
            drawing.Add(name);
            return Clicked(name) ? !value : value;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
