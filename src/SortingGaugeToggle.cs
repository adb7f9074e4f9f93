/*
 * Greys the gauge images when the boss phase starts and restores their colour when the combo phase
 * returns.
 */
using UnityEngine;

public class SortingGaugeToggle : MonoBehaviour
{
    public MakeImagesGrey _makeImagesGrey;

    // Use this for initialization
    void Start ()
    {
        GameEvents.OnBossPhase += _makeImagesGrey.ImagesToGrey;
        GameEvents.OnComboPhase += _makeImagesGrey.ImagesBackToColor;
	}
}
