// Stand-in for the Unity engine: Screen, the phone's display settings.
namespace UnityEngine
{
    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }
}
