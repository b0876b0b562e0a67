// Stand-in for the Unity engine: Renderer, what shows an object (nothing is drawn; it holds its state).
namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        public Material material;
    }
}
