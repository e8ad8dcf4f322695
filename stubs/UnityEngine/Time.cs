// Stand-in for the Unity engine, written for this build: the game clock, one frame being 1/60 s.
namespace UnityEngine
{
    public static class Time
    {
        const float FrameSeconds = 1f / 60f;

        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime = 0.02f;

        internal static void Advance()
        {
            unscaledDeltaTime = FrameSeconds;
            deltaTime = FrameSeconds * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = 0;
            unscaledDeltaTime = 0;
            time = 0;
            frameCount = 0;
        }
    }
}
