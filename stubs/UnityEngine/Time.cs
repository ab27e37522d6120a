// Stands in for the Unity engine's Time: frame times advanced by EngineLoop.RunFrame.
namespace UnityEngine
{
    public sealed class Time
    {
        static float scaledTime;
        static float unscaledTimeTotal;
        static float frameDelta;
        static int frames;
        static float scale = 1f;

        public static float time { get { return scaledTime; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

        internal static bool inFixedStep;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        internal static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get { return frames; } }

        // Seconds of (simulated) real time since start: the sum of the frames' unscaled lengths.
        public static float realtimeSinceStartup { get { return unscaledTimeTotal; } }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal static void BeginFrame(float unscaled)
        {
            frames++;
            frameDelta = unscaled * scale;
            unscaledTimeTotal += unscaled;
            scaledTime += frameDelta;
        }

        internal static void EndFrame()
        {
        }
    }
}
