/*
 * Asks DotsManager for a dot at this position every gapTime seconds of unpaused time.
 */
using UnityEngine;

public class Dots : MonoBehaviour
{
    public float gapTime = 0.07f;
    float currentTime;
    bool paused;

    void Start()
    {
        GameEvents.OnLevelPauseOrResume += SetPaused;
    }

    void SetPaused(bool paused) { this.paused = paused; }

    void OnDestroy()
    {
        GameEvents.OnLevelPauseOrResume -= SetPaused;
    }

    void FixedUpdate()
    {
        if (!paused)
        {
            currentTime += Time.deltaTime;
        }
        if (currentTime >= gapTime)
        {
            DotsManager.instance.CreateDot(transform);
            // Resetting to 0 instead of subtracting gapTime drops leftover time.
            currentTime = 0;
        }
    }
}
