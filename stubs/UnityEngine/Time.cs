// Stands in for the Unity engine's Time: frame times advanced by EngineLoop.RunFrame.
namespace UnityEngine
{
    public sealed class Time
    {
        static float scaledTime;
        static float unscaledTimeTotal;
        static float frameDelta;
        static float unscaledDelta;
        static int frames;
        static float scale = 1f;

        public static float time { get { return scaledTime; } }
        public static float timeSinceLevelLoad { get { return scaledTime - levelLoadTime; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

        internal static bool inFixedStep;
        public static float unscaledTime { get { return unscaledTimeTotal; } }
        public static float unscaledDeltaTime { get { return unscaledDelta; } }
        public static float smoothDeltaTime { get { return frameDelta; } }
        public static float fixedTime { get { return scaledTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get { return frames; } }
        public static int renderedFrameCount { get { return frames; } }
        public static float captureFramerate { get; set; }

        // Seconds of (simulated) real time since start: the sum of the frames' unscaled lengths.
        public static float realtimeSinceStartup { get { return unscaledTimeTotal; } }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        static float levelLoadTime;

        internal static void LevelLoaded()
        {
            levelLoadTime = scaledTime;
        }

        internal static void BeginFrame(float unscaled)
        {
            frames++;
            unscaledDelta = unscaled;
            frameDelta = unscaled * scale;
            unscaledTimeTotal += unscaled;
            scaledTime += frameDelta;
        }

        internal static void EndFrame()
        {
        }
    }
}
