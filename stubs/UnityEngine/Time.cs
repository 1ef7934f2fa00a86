// Stand-in for the Unity engine (not Unity itself): Time, advanced by the frame loop one frame at a time.
// realtimeSinceStartup counts the unscaled frame times, so a run driven by tests is repeatable.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_TimeScale = 1f;
        private static float s_FixedAccumulator;
        private static bool s_InFixedStep;
        private static float s_LevelLoadTime;

        public static int frameCount { get; private set; }
        public static float time { get; private set; }
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : frameDeltaTime; } }
        private static float frameDeltaTime { get; set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Unlike Unity, whose realtimeSinceStartup reads the device clock and moves within a
        /// frame, this value changes only in BeginFrame, so two reads in the same frame are equal.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static double realtimeSinceStartupAsDouble { get { return unscaledTime; } }
        public static float smoothDeltaTime { get; private set; }
        public static float fixedTime { get; private set; }
        public static float fixedUnscaledTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime { get { return fixedDeltaTime; } }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int captureFramerate { get; set; }
        public static bool inFixedTimeStep { get { return s_InFixedStep; } }
        public static float timeSinceLevelLoad { get { return time - s_LevelLoadTime; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void BeginFrame(float dt)
        {
            if (captureFramerate > 0) dt = 1f / captureFramerate;
            if (dt < 0f) dt = 0f;
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            float scaled = System.Math.Min(dt, maximumDeltaTime) * s_TimeScale;
            frameDeltaTime = scaled;
            time += scaled;
            smoothDeltaTime = smoothDeltaTime == 0f ? scaled : smoothDeltaTime * 0.8f + scaled * 0.2f;
            s_FixedAccumulator += scaled;
        }

        // How many fixed steps this frame takes (at most as many as fit the maximum frame time).
        internal static int TakeFixedSteps()
        {
            if (fixedDeltaTime <= 0f) return 0;
            int n = 0;
            int max = System.Math.Max(1, (int)(maximumDeltaTime / fixedDeltaTime));
            while (s_FixedAccumulator >= fixedDeltaTime && n < max)
            {
                s_FixedAccumulator -= fixedDeltaTime;
                n++;
            }
            if (n == max) s_FixedAccumulator = 0f;
            return n;
        }

        internal static void BeginFixedStep()
        {
            s_InFixedStep = true;
            fixedTime += fixedDeltaTime;
            fixedUnscaledTime += fixedDeltaTime;
        }

        internal static void EndFixedStep() { s_InFixedStep = false; }

        internal static void MarkLevelLoaded() { s_LevelLoadTime = time; }

        internal static void Reset()
        {
            frameCount = 0;
            time = 0f;
            frameDeltaTime = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            smoothDeltaTime = 0f;
            fixedTime = 0f;
            fixedUnscaledTime = 0f;
            s_FixedAccumulator = 0f;
            s_LevelLoadTime = 0f;
            s_TimeScale = 1f;
        }
    }
}
