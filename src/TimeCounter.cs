/*
 * Shows the shared TimeManager timer in two UI texts and refreshes them once refreshRate seconds
 * have built up. One text shows the tenths digit. The other shows seconds, or minutes and seconds
 * once at least a minute has counted.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour {

    public UnityEngine.UI.Text milliDisplay;
    public UnityEngine.UI.Text secDisplay;
    public string milliFormat; // Format => {0}
    public string secFormat; // Format => {0}
    public string minSecFormat; // Format => {0}:{1}
    [Range(0.001f, 2f)]
    public float refreshRate = 0.1f;

    private TimeManager.Timer timer;
    private float timeSinceLastRefresh;
  
    void Start()
    {
        timer = TimeManager.timer;

        // The texts are filled at once so they are correct before the first refresh interval
        // passes.
        DisplayTime();
        timeSinceLastRefresh = 0f;
    }

    void Update()
    {
        timeSinceLastRefresh += Time.deltaTime;
        if (timeSinceLastRefresh >= refreshRate)
        {
            DisplayTime();
            // Subtracting keeps the overshoot, so with refreshRate 0.1 an accumulated 0.13 leaves
            // 0.03 toward the next refresh.
            timeSinceLastRefresh -= refreshRate;
        }
    }

    void DisplayTime()
    {
        // Only the tenths digit of the millisecond value is shown, e.g. 734 gives 7 and 45 gives 0.
        milliDisplay.text = string.Format(milliFormat, timer.Milli / 100);
        // minSecFormat is used only when Min is above zero; otherwise secFormat shows seconds
        // alone.
        secDisplay.text = (timer.Min > 0) ? string.Format(minSecFormat, timer.Min, timer.Sec) : string.Format(secFormat, timer.Sec);
    }
}
