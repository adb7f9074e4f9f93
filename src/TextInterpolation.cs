/*
 * Animates textFrom from its own font size, anchored position and size toward those of textTo over
 * a given duration. Start records both layouts, so both texts must be laid out by then.
 * startInterpolation starts the countdown, and ResetInterpolation snaps textFrom back to its
 * recorded layout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TextInterpolation : MonoBehaviour 
{
	public Text textFrom;
	public Text textTo;
    float interpolationTime;
    float lerpFactor;
        
    #region private fields
    private Vector2 textFromPosition;
    private float textFromFontSize;
    private Vector2 textFromSizeDelta;
    private Vector2 textToPosition;
    private float textToFontSize;
    private Vector2 textToSizeDelta;
    #endregion

    void Start() 
	{
        textFromPosition = textFrom.rectTransform.anchoredPosition;
        textFromFontSize = textFrom.fontSize;
        textFromSizeDelta = textFrom.rectTransform.sizeDelta;

        textToPosition = textTo.rectTransform.anchoredPosition;
        textToFontSize = textTo.fontSize;
        textToSizeDelta = textTo.rectTransform.sizeDelta;
    }

    public void startInterpolation(float duration)
    {
        // lerpFactor keeps the full duration as divisor while interpolationTime counts down; a
        // duration of 0 or less skips the loop.
        interpolationTime = lerpFactor = duration;
        StartCoroutine(Interpolate());
    }
        
    IEnumerator Interpolate()
    {
        while (interpolationTime > 0.0f)
        {
            // Subtracts at most what remains, so the count lands on exactly 0: with 0.01 left and
            // a delta of 0.016 only 0.01 goes.
            interpolationTime -= (Time.deltaTime > interpolationTime) ? interpolationTime : Time.deltaTime;
            // step falls from near 1 to 0, and since textTo's values are the Lerp start, step 0 on
            // the last frame gives exactly textTo's layout.
            float step = interpolationTime / lerpFactor;
            // Font size is truncated to int each frame.
            textFrom.fontSize = (int)Mathf.Lerp(textToFontSize, textFromFontSize, step);
            textFrom.rectTransform.anchoredPosition = Vector2.Lerp(textToPosition, textFromPosition, step);
            textFrom.rectTransform.sizeDelta = Vector2.Lerp(textToSizeDelta, textFromSizeDelta, step);

            yield return null;
        }
    }

    public void ResetInterpolation()
    {
        textFrom.fontSize = (int)textFromFontSize;
        textFrom.rectTransform.anchoredPosition = textFromPosition;
        textFrom.rectTransform.sizeDelta = textFromSizeDelta;
    }
}
