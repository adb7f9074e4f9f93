/*
 * Counts successful sorts during each boss phase, and shows a running total of raw time plus 1000
 * points per credited sort. Sorts count only between the boss phase and the next combo phase or
 * level end. At the bonus phase, the phase's points are shown and animated, then credited to the
 * total. The static counters are read by other components.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SortingScore : MonoBehaviour
{
    /* Scoring */
    public static int successfulSorting; //sortings scored in all levels
    public static int currentSuccessfulSorting; //sortings scored in the current level
    
    /* Display */
    public Text sortingCount;
    public Text totalScoreCount;
    public TextInterpolation pointsAdditionEffect;
    [HideInInspector]
    public int successfulSortingCalculated;

    /* Time Control */
    float timeSinceLastRefresh;
    public float refreshRate;

    // Use this for initialization
    void Start ()
    {
        successfulSorting = 0;
        GameEvents.OnBossPhase += Activate;
        GameEvents.OnBonusPhase += IndicateScore;
        GameEvents.OnComboPhase += Deactivate;
        GameEvents.OnLevelEnd += Deactivate;
	}
	
	// Update is called once per frame
	void Update ()
    {
        timeSinceLastRefresh += Time.deltaTime;
        if (timeSinceLastRefresh >= refreshRate)
        {
            string points = ((int)TimeManager.timer.GetRawTime() + successfulSortingCalculated).ToString();
            // Inserts a dot before the last three digits: 12345 becomes "12.345", and 999 stays
            // "999".
            totalScoreCount.text = (points.Length >= 4) ? points.Insert(points.Length - 3, ".") : points;
            // Subtracting instead of zeroing keeps the leftover time, so refreshes stay in step
            // with refreshRate.
            timeSinceLastRefresh -= refreshRate;
        }
	}

    void Activate()
    {
        currentSuccessfulSorting = 0;
        GameEvents.OnSort += WasteSorting;
    }

    void Deactivate()
    {
        GameEvents.OnSort -= WasteSorting;
    }

    void WasteSorting(bool success)
    {
        if (success)
        {
            successfulSorting++;
            currentSuccessfulSorting++;
        }
    }

    void IndicateScore()
    {
        sortingCount.text = "+" + (currentSuccessfulSorting * 1000).ToString();
        StartCoroutine(PointsAddition());
    }

    IEnumerator PointsAddition()
    {
        float timer = 2.5f;
        bool interpolationStarted = false;

        while (true)
        {
            if (timer > 0)
            {
                // The interpolation starts only once, on the first frame the countdown drops below
                // one second, and receives the time left.
                if (!interpolationStarted && timer < 1)
                {
                    pointsAdditionEffect.startInterpolation(timer);
                    interpolationStarted = true;
                }
                timer -= Time.deltaTime;
                yield return null;
            }
            else
            {
                sortingCount.text = string.Empty;
                pointsAdditionEffect.ResetInterpolation();
                // Points are credited only after the animation, so the displayed total jumps by
                // the phase's points when the countdown ends.
                successfulSortingCalculated = 1000 * successfulSorting;
                break;
            }
        }
    }

}
