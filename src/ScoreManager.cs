using UnityEngine;

/// <summary>
/// Stores the final score as raw time plus 1000 per successful sort, then shows the end panel.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public float scoreConstant;
    public float triConstant;
    public GameObject endPanel;

    // Use this for initialization
    void Start ()
    {
        scoreConstant = 10000000f;
        triConstant = 1000;
        GameEvents.OnLevelEnd += SendScore;
	}

    void SendScore()
    {
        // Example: a raw time of 5400.7 with 3 sorts gives (int)8400.7 = 8400.
        int score = ScoreCalculation(TimeManager.timer.GetRawTime() + triConstant * SortingScore.successfulSorting);
        PlayerPrefs.SetInt("Score", score);
        // The panel's endlevel.Start reads "Score", so it is shown only once the score is saved.
        endPanel.SetActive(true);
    }

    int ScoreCalculation(float time)
    {
        return (int)time;
    }
}
