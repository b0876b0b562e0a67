// Stand-in for the Unity engine: Collider, a shape that meets others in the physics stand-in.
namespace UnityEngine
{
    public abstract class Collider : Behaviour
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }
}
