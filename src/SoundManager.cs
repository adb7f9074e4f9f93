/*
 * Keeps every sound-effect and music AudioSource in the scene in line with mute and volume
 * settings saved in PlayerPrefs. Awake starts a coroutine that waits for the expected tagged
 * objects, collects their sources into two lists with matching was-playing flags, and then loads
 * the saved state. Each property setter writes its field and pushes the value to every collected
 * source. GameEvents mute events drive the properties, and level end or exit saves the state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{

    public Toggle soundMuteToggle;
    public Toggle musicMuteToggle;
    public Slider soundVolumeSlider;
    public Slider musicVolumeSlider;

    List<AudioSource> soundComponents = new List<AudioSource>();
    List<bool> soundWasPlaying = new List<bool>();
    List<AudioSource> musicComponents = new List<AudioSource>();
    List<bool> musicWasPlaying = new List<bool>();

    public bool isAllMuted;

    /* SOUNDS */
    public bool isSoundsMuted;
    [Range(0,1)]
    public float soundsVolume;

    /* MUSICS */
    public bool isMusicsMuted;
    [Range(0,1)]
    public float musicsVolume;
    
    public Toggle inGameMute;
    
    /// <summary>
    /// Setting this only drives the other two mute properties. isAllMuted itself is neither saved
    /// nor applied to any source.
    /// </summary>
    public bool IsAllMuted
    {
        get { return isAllMuted; }
        set
        {
            isAllMuted = value;
            SetAllSoundsMute(value);
        }
    }

    public bool IsSoundsMuted
    {
        get { return isSoundsMuted; }
        set
        {
            isSoundsMuted = value;
            SetSoundsMute(value);
        }
    }

    public bool IsMusicsMuted
    {
        get { return isMusicsMuted; }
        set
        {
            isMusicsMuted = value;
            SetMusicsMute(value);
        }
    }

    public float SoundsVolume
    {
        get { return soundsVolume; }
        set
        {
            soundsVolume = value;
            SetSoundsVolume(value);
        }
    }

    public float MusicsVolume
    {
        get { return musicsVolume; }
        set
        {
            musicsVolume = value;
            SetMusicsVolume(value);
        }
    }

    void Awake()
    {
        // The coroutine starts in Awake, but the lists stay empty until it finishes, so setters
        // called earlier reach no source.
        StartCoroutine(WaitForAllSoundsReady());
    }

    void Start()
    {
        GameEvents.OnLevelEnd += SaveSoundState;
        GameEvents.OnLevelExit += SaveSoundState;
        GameEvents.OnAllSoundsMute += delegate (bool mute) { IsAllMuted = mute; };
        GameEvents.OnSoundsMute += delegate (bool mute) { IsSoundsMuted = mute; };
        GameEvents.OnMusicsMute += delegate (bool mute) { IsMusicsMuted = mute; };
    }

    IEnumerator WaitForAllSoundsReady()
    {
        GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
        GameObject[] musicObjects = GameObject.FindGameObjectsWithTag("Music");

        // The wait needs one Sound object per trash in the level plus two more, and it does not
        // end until that many exist.
        int soundObjectsNumber = RealmParameters.levelInstance.trashes.Length + 2;
        while (soundObjects.Length < soundObjectsNumber)
        {
            soundObjects = GameObject.FindGameObjectsWithTag("Sound");
            yield return null;
        }
        // At least one Music object must exist too. The array read above is re-read here only
        // while it is empty.
        while (musicObjects.Length < 1)
        {
            musicObjects = GameObject.FindGameObjectsWithTag("Music");
            yield return null;
        }

        foreach (GameObject go in soundObjects)
        {
            AudioSource[] sources = go.GetComponents<AudioSource>();
            soundComponents.AddRange(sources);
            // One flag for each of the object's sources, so the flags follow the source list.
            soundWasPlaying.AddRange(new bool[sources.Length]);
        }

        foreach (GameObject go in musicObjects)
        {
            AudioSource[] sources = go.GetComponents<AudioSource>();
            musicComponents.AddRange(sources);
            musicWasPlaying.AddRange(new bool[sources.Length]);
        }

        LoadSoundState();
    }

    void LoadSoundState()
    {
        // All-mute always starts off. The group flags and volumes come from PlayerPrefs and
        // default to unmuted and full volume.
        IsAllMuted = false;
        IsSoundsMuted = PlayerPrefs.GetInt("SoundsMuted", 0) == 1;
        SoundsVolume = PlayerPrefs.GetFloat("SoundsVolume", 1f);
        IsMusicsMuted = PlayerPrefs.GetInt("MusicsMuted", 0) == 1;
        MusicsVolume = PlayerPrefs.GetFloat("MusicsVolume", 1f);

        // The UI controls are updated afterwards so they show the loaded values, with each volume
        // mapped to the slider's 0 to 1 position.
        soundMuteToggle.isOn = isSoundsMuted;
        soundVolumeSlider.normalizedValue = soundsVolume;
        musicMuteToggle.isOn = isMusicsMuted;
        musicVolumeSlider.normalizedValue = musicsVolume;
    }

    void SaveSoundState()
    {
        PlayerPrefs.SetInt("SoundsMuted", isSoundsMuted ? 1 : 0);
        PlayerPrefs.SetFloat("SoundsVolume", soundsVolume);
        PlayerPrefs.SetInt("MusicsMuted", isMusicsMuted ? 1 : 0);
        PlayerPrefs.SetFloat("MusicsVolume", musicsVolume);
    }

    public void SetSoundsVolume(float volume)
    {
        foreach (AudioSource audio in soundComponents)
        {
            audio.volume = volume;
        }
        // The field is written here as well, so direct calls that skip the property still save the
        // value the sources use.
        soundsVolume = volume;
    }

    public void SetMusicsVolume(float volume)
    {
        foreach (AudioSource audio in musicComponents)
        {
            audio.volume = volume;
        }
        musicsVolume = volume;
    }

    public void SetSoundsMute(bool mute)
    {
        foreach (AudioSource audio in soundComponents)
        {
            audio.mute = mute;
        }
    }

    public void SetMusicsMute(bool mute)
    {
        foreach (AudioSource audio in musicComponents)
        {
            audio.mute = mute;
        }
    }

    public void SetAllSoundsMute(bool mute)
    {
        // Only groups that differ are changed, so muting everything while sounds are already muted
        // touches only the music sources.
        if (isSoundsMuted != mute)
        {
            IsSoundsMuted = mute;
        }
        if (isMusicsMuted != mute)
        {
            IsMusicsMuted = mute;
        }
    }

    /// <summary>
    /// When pausing, each source's isPlaying is stored in the flag at the same index, and playing
    /// sources are paused. When resuming, Play is called only on flagged sources, so sounds that
    /// had already stopped stay silent.
    /// </summary>
    public void SetSoundsPause(bool pause)
    {
        for(int i = 0; i < soundComponents.Count; i++)
        {
            if (pause)
            {
                bool wasPlaying = soundComponents[i].isPlaying;
                soundWasPlaying[i] = wasPlaying;
                if (wasPlaying)
                {
                    soundComponents[i].Pause();
                }
            }
            else if (soundWasPlaying[i])
            {
                soundComponents[i].Play();
            }
        }
    }

    /// <summary>
    /// Uses the same scheme for music with musicWasPlaying, so both flag lists must stay the same
    /// length as their source lists.
    /// </summary>
    public void SetMusicsPause(bool pause)
    {
        for (int i = 0; i < musicComponents.Count; i++)
        {
            if (pause)
            {
                bool wasPlaying = musicComponents[i].isPlaying;
                musicWasPlaying[i] = wasPlaying;
                if (wasPlaying)
                {
                    musicComponents[i].Pause();
                }
            }
            else if (musicWasPlaying[i])
            {
                musicComponents[i].Play();
            }
        }
    }
}
