// Stands in for the Unity engine's input devices and phone functions: there is no mouse, touch
// screen, keyboard or gyro, so every query answers "nothing pressed"; no movie is shown and no
// on-screen keyboard appears.
using System;

namespace UnityEngine
{
    public sealed class Input
    {
        static readonly Gyroscope gyroscope = new Gyroscope();

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool mousePresent { get { return false; } }
        public static int touchCount { get { return 0; } }
        public static Gyroscope gyro { get { return gyroscope; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
    }

    public sealed class Gyroscope
    {
        public Vector3 gravity { get { return new Vector3(0f, -1f, 0f); } }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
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
        BackQuote = 96,
        A = 97,
        W = 119,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        LeftShift = 304,
        LeftAlt = 308
    }

    // The device id is made once and kept under the persistent data folder, so that it stays the
    // same between runs.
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
    }

    public enum FullScreenMovieControlMode
    {
        Full,
        Minimal,
        CancelOnInput,
        Hidden
    }

    public sealed class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            return true;
        }
    }

    public sealed class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
        public static bool visible { get { return false; } }

        TouchScreenKeyboard()
        {
        }

        public static TouchScreenKeyboard Open(string text)
        {
            return new TouchScreenKeyboard();
        }
    }
}
