// Stand-in for the Unity engine: Texture2D, an image loaded from bytes (kept, never drawn).
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public byte[] bytes;
    }
}
