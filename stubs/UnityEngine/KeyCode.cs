// Stand-in for the Unity engine: the keys the code reads (Escape is the phone's back key).
namespace UnityEngine
{
    public enum KeyCode { None, Escape }
}
