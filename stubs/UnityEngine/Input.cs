// Stand-in for the Unity engine (not Unity itself): Input and touches. Nothing is read from a device:
// the player or a test feeds keys, the mouse and touches (Input.SetKey, SetMousePosition, SetTouches),
// and the frame loop turns presses into the "Down" and "Up" of one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public enum TouchType
    {
        Direct = 0,
        Indirect = 1,
        Stylus = 2,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public TouchType type { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263,
        Keypad8 = 264, Keypad9 = 265, KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269,
        KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        F13 = 294, F14 = 295, F15 = 296,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310,
        LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
    }

    public enum IMECompositionMode
    {
        Auto = 0,
        On = 1,
        Off = 2,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        private static Touch[] s_Touches = new Touch[0];
        private static int s_FedFrame = -1;

        public static Vector3 mousePosition { get; private set; }
        public static Vector2 mouseScrollDelta { get; private set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        /// <summary>
        /// Always true here, whatever the machine; Unity reports whether the device actually
        /// supports touch.
        /// </summary>
        public static bool touchSupported { get { return true; } }
        /// <summary>
        /// Always true here; Unity reports whether a mouse is actually present.
        /// </summary>
        public static bool mousePresent { get { return true; } }
        public static bool anyKey { get { return s_Held.Count > 0; } }
        public static bool anyKeyDown { get { return s_Down.Count > 0; } }
        public static string inputString { get; private set; } = "";
        /// <summary>
        /// Always empty in this stub, while Unity gives the text the IME is composing at the
        /// moment.
        /// </summary>
        public static string compositionString { get { return ""; } }
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static Vector2 compositionCursorPos { get; set; }
        public static Vector3 acceleration { get; set; }
        public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.Portrait;
        public static Compass compass { get; } = new Compass();
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static LocationService location { get; } = new LocationService();

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        /// <summary>
        /// A name that matches no KeyCode gives false here, unlike Unity, which throws an
        /// ArgumentException for an unknown key name. Spaces are removed before matching, so "left
        /// shift" matches LeftShift, and a lone digit becomes AlphaN.
        /// </summary>
        public static bool GetKey(string name) { return TryKey(name, out KeyCode k) && GetKey(k); }
        public static bool GetKeyDown(string name) { return TryKey(name, out KeyCode k) && GetKeyDown(k); }
        public static bool GetKeyUp(string name) { return TryKey(name, out KeyCode k) && GetKeyUp(k); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        /// <summary>
        /// Buttons are read as key names here. Unity instead looks the name up among the Input
        /// Manager's virtual buttons and throws an ArgumentException for one that is not set up.
        /// </summary>
        public static bool GetButton(string name) { return GetKey(name); }
        public static bool GetButtonDown(string name) { return GetKeyDown(name); }
        public static bool GetButtonUp(string name) { return GetKeyUp(name); }
        /// <summary>
        /// An axis never given a value with SetAxis reads 0 here, while Unity throws an
        /// ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string name) { return s_Axes.TryGetValue(name, out float v) ? v : 0f; }
        /// <summary>
        /// Gives the same value as GetAxis in this stub; in Unity only GetAxis applies smoothing.
        /// </summary>
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        public static void ResetInputAxes() { s_Axes.Clear(); }

        private static bool TryKey(string name, out KeyCode key)
        {
            key = KeyCode.None;
            if (string.IsNullOrEmpty(name)) return false;
            string n = name.Replace(" ", "");
            if (n.Length == 1 && char.IsDigit(n[0])) n = "Alpha" + n;
            return Enum.TryParse(n, true, out key);
        }

        // ---- fed by the player or a test; presses count as "Down" for the frame that follows ----

        private static void FreshFrame()
        {
            if (s_FedFrame == Time.frameCount) return;
            s_FedFrame = Time.frameCount;
        }

        /// <summary>Presses or releases a key (or mouse button, KeyCode.Mouse0..).</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            FreshFrame();
            if (pressed) { if (s_Held.Add(key)) s_Down.Add(key); }
            else if (s_Held.Remove(key)) s_Up.Add(key);
        }

        public static void SetMousePosition(Vector3 position) { mousePosition = position; }
        public static void SetMouseScroll(Vector2 delta) { mouseScrollDelta = delta; }
        public static void SetAxis(string name, float value) { s_Axes[name] = value; }
        public static void SetInputString(string text) { inputString = text ?? ""; }

        /// <summary>The touches the next frames see (an empty array for none).</summary>
        public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }

        internal static void ResetAll()
        {
            s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Axes.Clear();
            s_Touches = new Touch[0];
            mousePosition = Vector3.zero;
            EndFrame();
        }

        // Called by the frame loop after a frame: one-frame states end.
        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            inputString = "";
            mouseScrollDelta = Vector2.zero;
        }
    }

    public enum DeviceOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        FaceUp = 5,
        FaceDown = 6,
    }

    public class Compass
    {
        public bool enabled { get; set; }
        public float magneticHeading { get; set; }
        public float trueHeading { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
        public Vector3 rotationRate { get; set; }
    }

    public enum LocationServiceStatus
    {
        Stopped = 0,
        Initializing = 1,
        Running = 2,
        Failed = 3,
    }

    public class LocationService
    {
        /// <summary>
        /// Fixed at false here, unlike Unity, which reports whether the user has turned location
        /// services on.
        /// </summary>
        public bool isEnabledByUser { get { return false; } }
        public LocationServiceStatus status { get; private set; } = LocationServiceStatus.Stopped;
        public void Start() { status = LocationServiceStatus.Failed; }
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) { Start(); }
        public void Stop() { status = LocationServiceStatus.Stopped; }
    }
}
