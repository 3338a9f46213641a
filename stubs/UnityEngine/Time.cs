// Stand-in for the engine's Time (headless): game time advances by EngineLoop.FrameTime per frame, scaled by
// timeScale; realtimeSinceStartup is the real clock.
using System.Diagnostics;

namespace UnityEngine
{
    public sealed class Time
    {
        // Tolerance for comparing accumulated frame times with due times.
        internal const float Epsilon = 1e-4f;
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static float delta;
        internal static float unscaledDelta;
        internal static float gameTime;
        internal static float unscaledGameTime;
        internal static float fixedTime;
        internal static bool inFixedStep;
        internal static int frames;
        private static float scale = 1f;
        private static float fixedStep = 0.02f;

        public static float deltaTime
        {
            get { return inFixedStep ? fixedStep : delta; }
        }

        public static float unscaledDeltaTime
        {
            // Gives the frame's unscaled delta even inside a fixed step here, unlike Unity, which
            // gives fixedUnscaledDeltaTime when read from FixedUpdate.
            get { return unscaledDelta; }
        }

        public static float time
        {
            get { return inFixedStep ? fixedTime : gameTime; }
        }

        public static float unscaledTime
        {
            get { return unscaledGameTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        public static float fixedDeltaTime
        {
            get { return fixedStep; }
            set { fixedStep = value; }
        }

        public static int frameCount
        {
            get { return frames; }
        }

        internal static void Reset()
        {
            delta = 0f;
            unscaledDelta = 0f;
            gameTime = 0f;
            unscaledGameTime = 0f;
            fixedTime = 0f;
            inFixedStep = false;
            frames = 0;
            scale = 1f;
            fixedStep = 0.02f;
        }
    }
}
