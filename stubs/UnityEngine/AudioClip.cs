// Stand-in for the Unity engine: AudioClip, a sound that is never played here; its length is what the scene gives it.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        readonly float length_;

        public AudioClip(string name, float length)
        {
            this.name = name;
            length_ = length;
        }

        public float length { get { return length_; } }
    }
}
