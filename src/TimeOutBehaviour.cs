using UnityEngine;

/// <summary>
/// Saves the sound state and score when the countdown runs out.
/// </summary>
[AddComponentMenu("Scripts/Time/TimeOutBehavior")]

public class TimeOutBehaviour : MonoBehaviour
{
    ScoreDisplay score_script;
    SoundControl soundC_script;

	//We would like to record the state of several variables as soon as the timeOut event happens

	// Use this for initialization
    void Start()
    {
        score_script = GetComponent<ScoreDisplay>();
        soundC_script = GetComponent<SoundControl>();

        Timer.OnTimeOut += SoundStateRecord;
        Timer.OnTimeOut += ScoreRecord;
	}

    void OnDestroy()
    {
        Timer.OnTimeOut -= SoundStateRecord;
        Timer.OnTimeOut -= ScoreRecord;
    }

    void SoundStateRecord()
    {
        //For the sound's state
        if (soundC_script.getMuted())
        {
            // Stored as 1 for muted and 0 for not muted.
            PlayerPrefs.SetInt("SoundMuted", 1);
            Debug.Log(">>> SoundStateRecording saves 1 in SoundMuted");
        }
        else
        {
            PlayerPrefs.SetInt("SoundMuted", 0);
            Debug.Log(">>> SoundStateRecording saves 0 in SoundMuted");
        }
    }

    void ScoreRecord()
    {
        PlayerPrefs.SetInt("Score", score_script.score);
    }
}
