/*
 * Sets the gauge maximum to the level's wastesToSort during Awake, before any Start reads it.
 */
using UnityEngine;
using UnityEngine.UI;


public class SortingGauge : MonoBehaviour
{
    public Slider gauge;

	// Use this for initialization
	void Awake ()
    {
        gauge.maxValue = RealmParameters.levelInstance.wastesToSort;
	}
}
