// Stand-in for the Unity engine: SleepTimeout, the screen's sleep settings.
namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
