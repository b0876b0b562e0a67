// Stand-in for the Unity engine: the space a Translate or Rotate works in.
namespace UnityEngine
{
    public enum Space { World, Self }
}
