// Stands in for the Unity engine's Time: frame times advanced by EngineLoop.RunFrame (time, deltaTime,
// frameCount follow the frames the host runs); realtimeSinceStartup is the real clock, as in the engine.
using System.Diagnostics;

namespace UnityEngine
{
    public sealed class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float scaledTime;
        static float frameDelta;
        static int frames;
        static float scale = 1f;

        public static float time { get { return scaledTime; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

        internal static bool inFixedStep;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        internal static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get { return frames; } }

        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal static void BeginFrame(float unscaled)
        {
            frames++;
            frameDelta = unscaled * scale;
            scaledTime += frameDelta;
        }
    }
}
