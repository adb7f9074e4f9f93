/*
 * A reusable trail dot: ResetDot moves it and runs a coroutine that, while unpaused, advances a
 * timer and takes alpha from the curve at timer over lifeTime, then hides the dot at zero alpha.
 */
using UnityEngine;
using System.Collections;

public class DestroyDot : MonoBehaviour
{
    public AnimationCurve alphaAnimationCurve;
    public float lifeTime = 1;
    float currentTimer;
    Color defaultColor = Color.white;
    Color currentColor = Color.white;

    public SpriteRenderer spriteRenderer;
    bool paused;
    bool isActive;

    void Start()
    {
        defaultColor = spriteRenderer.color;
        GameEvents.OnLevelPauseOrResume += (bool paused) => { this.paused = paused; };
    }

    IEnumerator WaitForSecondsIfNotPaused()
    {
        while (currentTimer < lifeTime)
        {
            if (!paused)
            {
                currentTimer += Time.deltaTime;

                currentColor.a = alphaAnimationCurve.Evaluate(currentTimer / lifeTime);
                spriteRenderer.color = currentColor;
            }
            yield return null;
        }

        isActive = false;
        currentColor.a = 0;
        spriteRenderer.color = currentColor;
    }

    public void ResetDot(Vector3 newPosition)
    {
        transform.position = newPosition;
        currentColor = defaultColor;
        currentTimer = 0;
        // While the fade still runs, only the timer and colour reset, so the running coroutine
        // carries on and no second one starts.
        if (!isActive)
        {
            isActive = true;
            StartCoroutine(WaitForSecondsIfNotPaused());
        }
    }
}
