/*
 * Plays looping music and one-shot effects through two audio sources created in Awake, using clips
 * assigned to its public fields before it wakes. Instance returns a cached component, else
 * searches for one, else creates a persistent object holding a new one.
 */
using UnityEngine;

/// <summary>
/// Music and sound effects, on the global controller.
/// </summary>
public class AudioController : MonoBehaviour
{
    /// <summary>
    /// Filled on first use of Instance and reused afterwards.
    /// </summary>
    private static AudioController _Instance;

    public AudioClip _Music;
    public AudioClip _SFXBrake;
    public AudioClip _SFXSpeed;
    public AudioClip _SFXSuccess;
    public AudioClip _SFXSuccessSuper;
    public AudioClip _SFXCompleteMission;
    public AudioClip _SFXDie;
    public AudioClip _SFXButtonClick;
    public AudioClip _SFXWin;
    public AudioClip _SFXLose;
    public AudioClip _SFXUnlock;

    private AudioSource _MusicSource;
    private AudioSource _SFXSource;

    public static AudioController Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType(typeof(AudioController)) as AudioController;
                if (_Instance == null)
                {
                    // The fallback object is created with none of its clip fields set.
                    GameObject go = new GameObject("_AudioController");
                    DontDestroyOnLoad(go);
                    _Instance = go.AddComponent<AudioController>();
                }
            }
            return _Instance;
        }
    }

    void Awake()
    {
        // The controller is kept across level loads, so the music keeps playing.
        DontDestroyOnLoad(gameObject);
        _MusicSource = gameObject.AddComponent<AudioSource>();
        // The clip is read once here, so _Music must already be set when Awake runs.
        _MusicSource.clip = _Music;
        _MusicSource.loop = true;
        // Effects have their own source, so playing them never replaces or stops the music clip.
        _SFXSource = gameObject.AddComponent<AudioSource>();
    }

    public void musicOn()
    {
        // Calling musicOn again does not restart music that is already playing.
        if (!_MusicSource.isPlaying)
        {
            _MusicSource.Play();
        }
    }

    public void musicOff()
    {
        _MusicSource.Stop();
    }

    /// <summary>
    /// Every effect goes through the same source as a one-shot, so successive effects overlap
    /// rather than cut each other off.
    /// </summary>
    public void playSFXBrake() { _SFXSource.PlayOneShot(_SFXBrake); }
    public void playSFXSpeed() { _SFXSource.PlayOneShot(_SFXSpeed); }
    public void playSFXSuccess() { _SFXSource.PlayOneShot(_SFXSuccess); }
    public void playSFXSuccessSuper() { _SFXSource.PlayOneShot(_SFXSuccessSuper); }
    public void playSFXCompleteMission() { _SFXSource.PlayOneShot(_SFXCompleteMission); }
    public void playSFXDie() { _SFXSource.PlayOneShot(_SFXDie); }
    public void playSFXButtonClick() { _SFXSource.PlayOneShot(_SFXButtonClick); }
    public void playSFXWin() { _SFXSource.PlayOneShot(_SFXWin); }
    public void playSFXLose() { _SFXSource.PlayOneShot(_SFXLose); }
    public void playSFXUnlock() { _SFXSource.PlayOneShot(_SFXUnlock); }
}
