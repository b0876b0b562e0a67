// Stand-in for the Unity engine: the platforms the code tells apart.
namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }
}
