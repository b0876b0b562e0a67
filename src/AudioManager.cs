using UnityEngine;

/// <summary>
/// Plays the background music on the AudioSource of its own object, and sound effects on
/// short-lived objects of their own. Effects are silent while Global.Sound is off; the music
/// plays only while Global.Music is on.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioClip clipBgMenu;
    public AudioClip clipGame;
    public AudioClip clipGameStart;

    private static AudioManager instance;
    public static AudioManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
        // The battle scenes play sounds through it too.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Loops the clip as the background music. MusicSet plays and stops the same source.
    /// </summary>
    public void PlayBG(AudioClip _clip)
    {
        audio.clip = _clip;
        audio.loop = true;
        if (Global.Instance == null || Global.Instance.Music)
        {
            audio.Play();
        }
    }

    public void StopBG()
    {
        audio.Stop();
    }

    /// <summary>
    /// A source for the clip at the transform's place; the caller plays it.
    /// </summary>
    public AudioSource Play(AudioClip _clip, Transform _point, bool _loop)
    {
        return Play(_clip, _point.position, _loop);
    }

    /// <summary>
    /// A source for the clip on a new object at the point, removed after the clip's length unless
    /// it loops; the caller plays it. Muted while the sound switch is off.
    /// </summary>
    public AudioSource Play(AudioClip _clip, Vector3 _point, bool _loop)
    {
        GameObject sound = new GameObject("Sound_" + (_clip == null ? "null" : _clip.name));
        sound.transform.position = _point;
        AudioSource source = sound.AddComponent<AudioSource>();
        source.clip = _clip;
        source.loop = _loop;
        if (Global.Instance != null && !Global.Instance.Sound)
        {
            source.volume = 0f;
        }
        if (!_loop)
        {
            Destroy(sound, _clip == null ? 0f : _clip.length);
        }
        return source;
    }
}
