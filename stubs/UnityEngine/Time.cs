// Stand-in for the Unity engine: Time, a fixed step of 1/60 s a frame, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = Player.FrameStep * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
            scale = 1f;
        }
    }
}
