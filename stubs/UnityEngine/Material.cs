// Stand-in for the Unity engine: Material, which holds its main texture.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material() { }
        public Material(string name) { this.name = name; }

        public Texture mainTexture { get; set; }
    }
}
