/*
 * Plays music and effects on two AudioSources made in Awake, loading clips from Resources under
 * Sound/. An on/off setting in PlayerPrefs defaults to on.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    private const string KEY_SOUND_OPEN = "SOUND_OPEN";

    private AudioSource musicSource;
    private AudioSource soundSource;

    public bool SoundOpen
    {
        get { return PlayerPrefs.GetInt(KEY_SOUND_OPEN, 1) == 1; }
        set { PlayerPrefs.SetInt(KEY_SOUND_OPEN, value ? 1 : 0); }
    }

    void Awake()
    {
        musicSource = gameObject.AddComponent<AudioSource>();
        soundSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayMusic(string name, bool loop, float volume)
    {
        musicSource.clip = Resources.Load<AudioClip>("Sound/" + name);
        musicSource.loop = loop;
        musicSource.volume = volume;
        // With sound off, music is loaded and set up but not started; ResumeMusic starts it
        // regardless of the setting.
        if (SoundOpen)
        {
            musicSource.Play();
        }
    }

    public void PlayAudio(string name, bool loop = false, float volume = 1)
    {
        // Effects are dropped entirely while sound is off, not queued.
        if (!SoundOpen)
        {
            return;
        }
        soundSource.clip = Resources.Load<AudioClip>("Sound/" + name);
        soundSource.loop = loop;
        soundSource.volume = volume;
        soundSource.Play();
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }

    public void ResumeMusic()
    {
        musicSource.Play();
    }

    /// <summary>
    /// StopSound saves the setting as off and stops effects but leaves music playing; ResumeSound
    /// only saves it as on and replays nothing.
    /// </summary>
    public void StopSound()
    {
        SoundOpen = false;
        soundSource.Stop();
    }

    public void ResumeSound()
    {
        SoundOpen = true;
    }
}
