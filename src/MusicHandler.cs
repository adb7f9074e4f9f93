using UnityEngine;

/// <summary>
/// Keeps one persistent music player across scenes, reusing the one tagged "Music" if it already
/// exists.
/// </summary>
public class MusicHandler : MonoBehaviour 
{
	public GameObject _musicPlayer;
	public AudioClip musicToPlay; 
	
	[HideInInspector]
	public GameObject BGM;
	public AudioSource BGMaudio;
	
	void Start () 
	{
		if (GameObject.FindWithTag ("Music")) 
		{
			BGM = GameObject.FindWithTag ("Music");
			BGMaudio = BGM.GetComponent<AudioSource>();
			
			//Lecture de la musique pour le niveaux
			if (BGMaudio.clip != musicToPlay)
			{
				MusicReady();
			}
		}
		
		else 
		{
			BGM = Instantiate (_musicPlayer, transform.position, transform.rotation) as GameObject; //Instantie le AudioPlayer(BGM) comme un GameObject (BGM) à la position et rotation de l'objet spécifier
			BGMaudio = BGM.GetComponent<AudioSource> ();//AudioPlayer recois la capacité d'utiliser BGMaudio
			
			MusicReady ();
		}
		
		// Keeps the player alive through scene loads, which is what lets the next level find it by
		// tag.
		Object.DontDestroyOnLoad(BGM);
		GameEvents.OnLevelExit += BGMaudio.Play;
	}
	
	void MusicReady()
	{
		BGMaudio.clip = musicToPlay; //Change le nom du son pour la musique que l'on veut jouer
		// A new clip always starts unmuted at full volume, overriding any earlier mute.
		BGMaudio.mute = false;
		BGMaudio.volume = 1;
		BGMaudio.Play ();//la musique jouée
	}
}
