using UnityEngine;

/// <summary>
/// Hooks phase changes to music speed. Both handlers are empty.
/// </summary>
public class MusicAccelerator : MonoBehaviour
{
    AudioSource audioSource;
    public float acceleration;

	// Use this for initialization
	void Start ()
    {
        audioSource = GetComponent<AudioSource>();

        GameEvents.OnBonusPhase += NormalMusic;
        GameEvents.OnBossPhase += FasterMusic;
    }

    void FasterMusic()
    {

    }

    void NormalMusic()
    {

    }
}
