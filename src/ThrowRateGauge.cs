/*
 * Turns a half-circle gauge arrow and shifts a green-to-red colour with each sort result. A
 * success turns the arrow by 180/stepCount degrees and moves toward red, a failure does the
 * reverse, and rotation stays within 0 to 180.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrowRateGauge : MonoBehaviour
{
    float rotationStep;
    float currentRotation;

    public RectTransform arrow;
    public Image colorRamp;
    float colorStep;
    Color currentColor = Color.green;

    void Start()
    {
        GameEvents.OnSort += ChangeArrowRotation;
        RealmParametersObject.Parameters levelParameters = RealmParameters.levelInstance;
        rotationStep = 180f/levelParameters.stepCount;
        // Colour step is 2/stepCount: with stepCount 4, successes from green raise r to 0.5 and 1,
        // then drop g to 0.5 and 0.
        colorStep = 2.0f / levelParameters.stepCount;
    }

    void ChangeArrowRotation(bool success)
    {
        if (success)
        {
            currentRotation += rotationStep;
            currentColor.r += colorStep;
            // Red only overflows into draining green once it is full; the failure branch mirrors
            // this.
            if (currentColor.r > 1)
            {
                currentColor.g -= colorStep;

                if (currentColor.g < 0)
                {
                    currentColor.g = 0;
                }

                currentColor.r = 1;
            }
        }
        else
        {
            currentRotation -= rotationStep;
            currentColor.g += colorStep;
            if (currentColor.g > 1)
            {
                currentColor.r -= colorStep;
                if (currentColor.r < 0)
                {
                    currentColor.r = 0;
                }
                currentColor.g = 1;

            }
        }

        colorRamp.color = currentColor;
        // The clamp is stored back, so successes past 180 build up no credit for later failures to
        // undo.
        currentRotation = Mathf.Clamp(currentRotation, 0, 180);
        // Negative angle turns the arrow clockwise as the count rises.
        arrow.transform.rotation = Quaternion.Euler(0, 0, -currentRotation);
    }
}
