using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a second music player with the boss clip and switches between it and the shared level
/// music on boss and bonus phases.
/// </summary>
public class InfiniteTransitionHandler : MonoBehaviour 
{
	public GameObject _musicPlayer;
	public MusicHandler _musicHandler;
	public AudioClip musicBoss; 
	GameObject BGM;
	AudioSource BGMaudio; //Facilite le fonctionnement en utilisant directement la class AudioSource plutôt que l'objet "BGM"

	void Start()
	{
		StartCoroutine(WaitForMusicHandlerReady());
	}

	IEnumerator WaitForMusicHandlerReady()
	{
        // The shared player is found or created in the handler's Start, so this waits until it
        // exists before copying its settings or subscribing.
        while (_musicHandler.BGM == null)
        {
            yield return null;
        }

		BGM = Instantiate(_musicPlayer, transform.position, transform.rotation) as GameObject; //Instantie le AudioPlayer(BGM) comme un GameObject (BGM) à la position et rotation de l'objet spécifier
		BGMaudio = BGM.GetComponent<AudioSource> ();//AudioPlayer recois la capacité d'utiliser BGMaudio
		BGMaudio.clip = musicBoss; //Change le nom du son pour la musique que l'on veut jouer

		// Handlers are added once per instance; GameEvents clears them when the scene ends.
		GameEvents.OnBossPhase += SpeedyMusic;
		GameEvents.OnBonusPhase += NormalMusic;
	}

	void NormalMusic()
	{
		_musicHandler.BGMaudio.Play();
		BGMaudio.Pause (); //_musicHandler EST le AudioPlayer du jeu ce qui lui laisse utiliser les fonctions d'AudioSource directement "Pause",  
	}

	void SpeedyMusic()
	{
		_musicHandler.BGMaudio.Pause ();
		// Copies the player's current volume and mute so the boss track respects the sound
		// setting.
		BGMaudio.volume = _musicHandler.BGMaudio.volume;
		BGMaudio.mute = _musicHandler.BGMaudio.mute;
		BGMaudio.Play ();
	}
}
