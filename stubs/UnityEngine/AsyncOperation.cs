// Stand-in for the Unity engine: AsyncOperation, a level load in progress.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : 0f; } }
    }
}
