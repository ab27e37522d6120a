// Stands in for the Unity engine's input devices: there is no mouse, touch screen, keyboard or gyro;
// every query answers "nothing pressed".
using System;

namespace UnityEngine
{
    public sealed class Input
    {
        static readonly Gyroscope gyroscope = new Gyroscope();

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static bool mousePresent { get { return false; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static bool touchSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }
        public static string inputString { get { return ""; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static Gyroscope gyro { get { return gyroscope; } }
        public static bool simulateMouseWithTouches { get; set; } = true;

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
    }

    public sealed class Gyroscope
    {
        public bool enabled { get; set; }
        public Vector3 gravity { get { return new Vector3(0f, -1f, 0f); } }
        public Vector3 rotationRate { get { return Vector3.zero; } }
        public Vector3 userAcceleration { get { return Vector3.zero; } }
        public Quaternion attitude { get { return Quaternion.identity; } }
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
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }

    // Device facts: fixed answers, except the device id, which is made once and kept in PlayerPrefs-
    // like fashion under the persistent data folder so that it stays the same between runs.
    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string path = System.IO.Path.Combine(Application.persistentDataPath, "device-id.txt");
                if (System.IO.File.Exists(path))
                    return System.IO.File.ReadAllText(path).Trim();
                string id = Guid.NewGuid().ToString("N");
                System.IO.File.WriteAllText(path, id);
                return id;
            }
        }

        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static string graphicsDeviceName { get { return "None"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsVibration { get { return false; } }
    }

    public enum DeviceType
    {
        Unknown,
        Handheld,
        Console,
        Desktop
    }

    public enum FullScreenMovieControlMode
    {
        Full,
        Minimal,
        CancelOnInput,
        Hidden
    }

    public enum FullScreenMovieScalingMode
    {
        None,
        AspectFit,
        AspectFill,
        Fill
    }

    // Phone functions: no movie is shown, no vibration is felt.
    public sealed class Handheld
    {
        public static bool PlayFullScreenMovie(string path)
        {
            return true;
        }

        public static bool PlayFullScreenMovie(string path, Color bgColor)
        {
            return true;
        }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            return true;
        }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            return true;
        }

        public static void Vibrate()
        {
        }
    }

    public enum TouchScreenKeyboardType
    {
        Default,
        ASCIICapable,
        NumbersAndPunctuation,
        URL,
        NumberPad,
        PhonePad,
        NamePhonePad,
        EmailAddress
    }

    // An on-screen keyboard that never shows: it holds the text it was opened with.
    public sealed class TouchScreenKeyboard
    {
        public string text { get; set; }
        public bool active { get; set; }
        public bool done { get { return !active; } }
        public bool wasCanceled { get { return false; } }

        public static bool hideInput { get; set; }
        public static bool visible { get { return false; } }
        public static bool isSupported { get { return false; } }

        TouchScreenKeyboard(string text)
        {
            this.text = text;
        }

        public static TouchScreenKeyboard Open(string text)
        {
            return new TouchScreenKeyboard(text);
        }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            return new TouchScreenKeyboard(text);
        }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
        {
            return new TouchScreenKeyboard(text);
        }
    }
}
