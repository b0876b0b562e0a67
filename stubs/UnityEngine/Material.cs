// Stand-in for the Unity engine: Material, which holds its textures by slot.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();

        public Material() { }
        public Material(string name) { this.name = name; }

        public Texture mainTexture { get { return GetTexture(0); } set { SetTexture(0, value); } }

        public void SetTexture(int nameID, Texture value) { textures[nameID] = value; }

        public Texture GetTexture(int nameID)
        {
            Texture t;
            return textures.TryGetValue(nameID, out t) ? t : null;
        }
    }
}
