// Stand-in for the Unity engine: AudioSource; nothing is heard, it holds its clip and whether it plays (with a clip, until its length has passed, unless it loops).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        float startedAt = -1f;

        public bool isPlaying
        {
            get
            {
                if (startedAt < 0f || clip == null) return false;
                return loop || Time.time - startedAt < clip.length;
            }
        }

        public void Play() { startedAt = Time.time; }
        public void Stop() { startedAt = -1f; }
    }
}
