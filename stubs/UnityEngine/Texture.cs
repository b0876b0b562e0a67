// Stand-in for the Unity engine: Texture, art that is never drawn here (a blank placeholder).
namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture() { }
        public Texture(string name) { this.name = name; }
    }
}
