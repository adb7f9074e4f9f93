/*
 * Adjusts the waste generator's frequency after every sort. A success lowers the rate by one step
 * and a miss raises it, clamped between fastestRate and startingRate. The step splits the gap
 * between the two rates into stepCount parts. For example, starting 2, fastest 1 and stepCount 4
 * give a step of 0.25.
 */
using UnityEngine;

public class ThrowRateAcceleration : MonoBehaviour
{
    public WasteGenerator generator;

    float slowestRate;
    float currentRate;
    float fastestRate;
    float step;

    // Use this for initialization
    void Start ()
    {
        GameEvents.OnSort += ModifyRate;
        RealmParametersObject.Parameters realmParams = RealmParameters.levelInstance;

        fastestRate = realmParams.fastestRate;
        slowestRate = realmParams.startingRate;
        currentRate = slowestRate;

        if (realmParams.stepCount > 0)
        {
            float difRates = realmParams.startingRate - fastestRate;
            if (difRates == 0)
            {
                // With equal rates the clamp range is a single value, so the rate stays at
                // startingRate whatever step is used.
                step = 1.8f / realmParams.stepCount;
            }
            else
            {
                step = difRates / realmParams.stepCount;
            }

        }
        else
        {
            step = 0;
        }
	}

    void ModifyRate(bool success)
    {
        if (success)
        {
            currentRate -= step;
        }
        else
        {
            currentRate += step;
        }

        generator.frequency = currentRate = Mathf.Clamp(currentRate, fastestRate, slowestRate);
    }
}
