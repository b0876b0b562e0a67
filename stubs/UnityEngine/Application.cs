// Stand-in for the Unity engine: Application, level loading and quitting; the platform is Android, as players run it.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void LoadLevel(string name) { Player.RequestLoad(name, -1, null); }
        public static void LoadLevel(int index) { Player.RequestLoad(null, index, null); }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation();
            Player.RequestLoad(null, index, op);
            return op;
        }

        // Ends the host's loop.
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Player.QuitRequested = true;
        }
    }
}
