/*
 * Checks SoundManager, which applies saved mute and volume settings to sources tagged Sound and
 * Music, answers GameEvents calls, and saves its state when a level ends so a later load reads it
 * back. It also checks the music player that outlives scene loads. Settings builds the manager
 * with its toggles and sliders, and Source adds one playing, tagged source.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Sound and music.</summary>
public class SoundTests : EngineTest
{
    static SoundManager Settings()
    {
        new GameObject("Events").AddComponent<GameEvents>();
        GameObject ui = Inactive("Sound Settings");
        SoundManager manager = ui.AddComponent<SoundManager>();
        manager.soundMuteToggle = ui.AddComponent<Toggle>();
        manager.musicMuteToggle = new GameObject("Music Toggle").AddComponent<Toggle>();
        manager.soundVolumeSlider = ui.AddComponent<Slider>();
        manager.musicVolumeSlider = new GameObject("Music Slider").AddComponent<Slider>();
        ui.SetActive(true);
        return manager;
    }

    static AudioSource Source(string tag, string name)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        AudioSource source = go.AddComponent<AudioSource>();
        source.Play();
        return source;
    }

    [Fact]
    public void SoundManagerAppliesTheSavedStateAndControlsEachChannel()
    {
        PlayerPrefs.SetInt("SoundsMuted", 1);
        PlayerPrefs.SetFloat("SoundsVolume", 0.4f);
        PlayerPrefs.SetFloat("MusicsVolume", 0.7f);
        SoundManager manager = Settings();
        Host.Frame();
        // Level 1 has two bins, so the manager waits for four "Sound" sources and one "Music" source.
        AudioSource[] sounds = { Source("Sound", "Bin 1"), Source("Sound", "Bin 2"), Source("Sound", "Cat"), Source("Sound", "Combo") };
        sounds[3].Stop();
        // The fourth sound is stopped before the manager sees it. Because the music source is
        // still absent, the saved mute has not been applied yet.
        Host.Frame();
        Assert.False(sounds[0].mute);
        AudioSource music = Source("Music", "Music");
        // A sound object and the music object with a second source each.
        AudioSource extra = sounds[2].gameObject.AddComponent<AudioSource>();
        extra.Play();
        music.gameObject.AddComponent<AudioSource>().Play();
        // Once music exists, the saved state lands within 0.1 s. Sounds, including the stopped
        // one, are muted at volume 0.4, music is unmuted at 0.7, and the controls show the same
        // values.
        Host.Run(0.1f);
        Assert.True(sounds[0].mute && sounds[3].mute);
        Assert.Equal(0.4f, sounds[1].volume);
        Assert.False(music.mute);
        Assert.Equal(0.7f, music.volume);
        Assert.True(manager.soundMuteToggle.isOn);
        Assert.Equal(0.7f, manager.musicVolumeSlider.normalizedValue, 3);

        // The sound and music mutes are separate, while the all-sounds event sets both. Changing
        // the sound volume leaves music at 0.7.
        GameEvents.ExecuteOnSoundsMute(false);
        GameEvents.ExecuteOnMusicsMute(true);
        Assert.False(sounds[2].mute);
        Assert.True(music.mute);
        GameEvents.ExecuteOnAllSoundsMute(false);
        Assert.False(music.mute);
        GameEvents.ExecuteOnAllSoundsMute(true);
        Assert.True(sounds[0].mute && music.mute);
        manager.SoundsVolume = 0.2f;
        Assert.Equal(0.2f, sounds[0].volume);
        Assert.Equal(0.7f, music.volume);

        // Pausing sounds leaves music playing. Resuming sounds restarts Cat's second source but
        // not the sound stopped earlier, and it leaves music paused.
        manager.SetSoundsPause(true);
        Assert.False(sounds[0].isPlaying);
        Assert.True(music.isPlaying);
        manager.SetMusicsPause(true);
        Assert.False(music.isPlaying);
        manager.SetSoundsPause(false);
        Assert.True(sounds[0].isPlaying && extra.isPlaying);
        Assert.False(sounds[3].isPlaying);
        Assert.False(music.isPlaying);

        GameEvents.ExecuteOnLevelEnd();
        Assert.Equal(1, PlayerPrefs.GetInt("MusicsMuted"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("SoundsVolume"));
    }

    [Fact]
    public void TheNextSceneReadsTheSavedSoundStateBack()
    {
        Host.Scene("Next", () =>
        {
            Settings();
            for (int i = 0; i < 4; i++) Source("Sound", "Sound " + i);
            Source("Music", "Music");
        });
        // Muting music and then firing the level-exit event is followed by a second load that
        // reads the state back: music muted, sound not.
        PlayerPrefs.SetInt("SoundsMuted", 0);
        Application.LoadLevel("Next");
        Host.Frame();
        GameEvents.ExecuteOnMusicsMute(true);
        GameEvents.ExecuteOnLevelExit();

        Application.LoadLevel("Next");
        Host.Run(0.1f);
        Assert.True(GameObject.FindWithTag("Music").GetComponent<AudioSource>().mute);
        Assert.False(GameObject.FindWithTag("Sound").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void OneMusicPlayerLivesAcrossScenesAndANewClipRestartsIt()
    {
        GameObject player = Host.Prefab("Music Player");
        player.tag = "Music";
        player.AddComponent<AudioSource>();
        AudioClip levelMusic = new AudioClip("level music");
        System.Action<AudioClip> scene = clip =>
        {
            GameObject go = Inactive("Music");
            MusicHandler handler = go.AddComponent<MusicHandler>();
            handler._musicPlayer = player;
            handler.musicToPlay = clip;
            go.SetActive(true);
        };
        Host.Scene("A", () => scene(levelMusic));
        Host.Scene("B", () => scene(levelMusic));
        Host.Scene("C", () => scene(new AudioClip("menu music")));

        Application.LoadLevel("A");
        Host.Frame();
        AudioSource music = GameObject.FindWithTag("Music").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Same(levelMusic, music.clip);
        music.mute = true;
        // Loading B with the same clip keeps the single player and its mute unchanged. C's
        // different clip is set on that same source, and the mute is off again.
        Application.LoadLevel("B");
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
        Assert.Same(music, GameObject.FindWithTag("Music").GetComponent<AudioSource>());
        Assert.True(music.mute);
        Application.LoadLevel("C");
        Host.Frame();
        Assert.Same(music, GameObject.FindWithTag("Music").GetComponent<AudioSource>());
        Assert.Equal("menu music", music.clip.name);
        Assert.False(music.mute);

        GameObject game = Inactive("Game Music");
        MusicGame musicGame = game.AddComponent<MusicGame>();
        musicGame._musicPlayer = player;
        musicGame.musicToPlay = new AudioClip("game music");
        game.SetActive(true);
        Host.Frame();
        // Any Music-tagged object playing the game clip passes this check.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Music"), go => go.GetComponent<AudioSource>().clip.name == "game music" && go.GetComponent<AudioSource>().isPlaying);
    }
}
