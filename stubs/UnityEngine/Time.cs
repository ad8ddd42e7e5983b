// Stand-in for UnityEngine.Time: simulated clock advanced by the host's frames.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_Time;
        private static float s_UnscaledTime;
        private static float s_TimeScale = 1f;
        private static int s_FrameCount;

        public static float time { get { return s_Time; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        /// <summary>
        /// A fixed step; Unity measures real frame time and smooths smoothDeltaTime.
        /// </summary>
        public static float deltaTime { get { return UnityHost.FrameSeconds * s_TimeScale; } }
        public static float unscaledDeltaTime { get { return UnityHost.FrameSeconds; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static int frameCount { get { return s_FrameCount; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance()
        {
            s_Time += UnityHost.FrameSeconds * s_TimeScale;
            s_UnscaledTime += UnityHost.FrameSeconds;
        }

        internal static void BeginFrame()
        {
            s_FrameCount++;
        }

        internal static void Reset()
        {
            s_Time = 0f;
            s_UnscaledTime = 0f;
            s_TimeScale = 1f;
            s_FrameCount = 0;
        }
    }
}
