// Stand-in for the Unity engine: YieldInstruction, what a coroutine may wait on.
namespace UnityEngine
{
    public class YieldInstruction { }
}
