using UnityEngine;

/// <summary>
/// Hooks phase changes to music speed: the boss phase speeds the music by acceleration and the
/// bonus phase brings it back.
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
        audioSource.pitch = 1f + acceleration;
    }

    void NormalMusic()
    {
        audioSource.pitch = 1f;
    }
}
