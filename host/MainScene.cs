// The "Main" scene: the UI root with every panel, and the game's persistent objects.
namespace Host
{
    public static class MainScene
    {
        public static void Build()
        {
        }
    }
}
