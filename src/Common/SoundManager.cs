using UnityEngine;

/// <summary>
/// Plays the background music on one source and the game sounds on another, loading each clip
/// by its name.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private AudioSource mMusicSource;
    private AudioSource mSoundSource;

    void Awake()
    {
        mMusicSource = gameObject.AddComponent<AudioSource>();
        mSoundSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayMusic(string name, bool loop)
    {
        mMusicSource.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
        mMusicSource.loop = loop;
        mMusicSource.Play();
    }

    public void PauseMusic()
    {
        mMusicSource.Pause();
    }

    public void ResumeMusic()
    {
        mMusicSource.UnPause();
    }

    public bool IsMusicPlaying()
    {
        return mMusicSource.isPlaying;
    }

    public void PlayGameSound(string name)
    {
        mSoundSource.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
        mSoundSource.Play();
    }

    public void StopGameSound()
    {
        mSoundSource.Stop();
    }

    /// <summary>
    /// The point games' name for PlayGameSound.
    /// </summary>
    public void PlaySound(string name)
    {
        PlayGameSound(name);
    }
}
