using UnityEngine;

/// <summary>
/// Mutes all sound when "SoundMuted" was saved as 1, so the state carries to the next level, and
/// pauses or resumes all sound until this scene ends.
/// </summary>
public class SoundControl : MonoBehaviour {

	bool muted;

	void Start () {
		muted = PlayerPrefs.GetInt("SoundMuted") == 1;
		AudioListener.volume = muted ? 0f : 1f;
	}

	public bool getMuted () {
		return muted;
	}

	public void changePause (bool pause) {
		AudioListener.pause = pause;
	}

	void OnDestroy () {
		AudioListener.pause = false;
	}
}
