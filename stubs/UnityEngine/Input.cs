// Stand-in for the Unity engine: Input, keys pressed by the host for one frame.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Player.keysDown.Contains(key); }
    }
}
