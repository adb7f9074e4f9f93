using UnityEngine;

/// <summary>
/// Creates its own music player at this position and plays the assigned clip at once.
/// </summary>
public class MusicGame : MonoBehaviour 
{
	public GameObject _musicPlayer;
	public AudioClip musicToPlay; 
	GameObject BGM;

	// Use this for initialization
	void Start ()
	{
		BGM = Instantiate (_musicPlayer, transform.position, transform.rotation) as GameObject; //Instantie le AudioPlayer(BGM) comme un GameObject (BGM) à la position et rotation de l'objet spécifier
		AudioSource BGMaudio = BGM.GetComponent<AudioSource> ();//AudioPlayer recois la capacité d'utiliser BGMaudio
		BGMaudio.clip = musicToPlay; //Change le nom du son pour la musique que l'on veut jouer
		BGMaudio.Play();
	}

	/// <summary>
	/// Destroying the instance is what stops the music; no pause or fade is done.
	/// </summary>
	void StopBGM()
	{
		Destroy(BGM);
	}
}
