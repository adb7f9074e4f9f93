using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks wastes entering the detection area, newest first, and drops the oldest as wastes expire.
/// </summary>
public class FirstWasteDetection : MonoBehaviour
{
    public float wasteLifeTime = 7; //The duration of the trash in seconds
    public float wasteRestTime = 1; //The duration of the break in seconds

    float elapsedTime;
    float timeBeforeFirstWaste = 2.5f; //Used only if the waste generator is not found
    float timeBeforeNewWaste = 4f; //Used only if the waste generator is not found
    float firstThrowWaitingTime; //Temps avant que la poubelle arrive sur l'écran
    float wasteRateTime; //Durée entre chaque apparition de déchets

    float wasteDestructionTime; //The duration before the waste is destroyed: float sum of wasteLifeTime and wasteRestTime
  
	System.Collections.ArrayList wastesDetected = new System.Collections.ArrayList();
	
	//Ajoute le déchet détecté en tête de liste s'il n'y est pas déjà
	void OnTriggerEnter2D(Collider2D other)
	{
        GameObject wasteListed = other.gameObject;

        if (!wastesDetected.Contains(wasteListed))
        {
            // Adding at the front keeps the oldest at the end, where the removal takes from.
            wastesDetected.Insert(0, wasteListed);
        }
	}

    void Start()
    {
        wasteDestructionTime = wasteLifeTime + wasteRestTime;

        WasteGenerator wg_script;
        try
        {
            // A missing generator object throws here and the fallback timings are used.
            wg_script = GameObject.Find("Waste Generator").GetComponent<WasteGenerator>();

            firstThrowWaitingTime = wg_script.timeBeforeFirstThrow;
            wasteRateTime = wg_script.frequency;
        }
        catch (System.NullReferenceException)
        {
            Debug.LogError("'Waste Generator' couldn't be found. Default values applied");
            firstThrowWaitingTime = timeBeforeFirstWaste;
            wasteRateTime = timeBeforeNewWaste;
        }

        // Starting below zero delays the first expiry by the generator's first-throw wait.
        elapsedTime = -firstThrowWaitingTime;
    }

    void Update()
    {
        elapsedTime += Time.deltaTime;
        // Expiry begins a full life-plus-rest after the first waste, then repeats every spawn
        // interval, e.g. 7+1 then every 4 seconds.
        if (elapsedTime >= wasteDestructionTime)
        {
            // Subtracting the interval, not resetting, keeps later expiries in step with spawns.
            elapsedTime -= wasteRateTime; //amount of time elapsed loses the wasteRateTime value. It is kept in case a waste is more than wasteDestructionTime on screen
            if (wastesDetected.Count > 0) //new waste is set every wasteRateTime
            {
                wastesDetected.RemoveAt(wastesDetected.Count - 1);
            }
        }
    }

	/// <summary>
	/// Returns true at most once per waste, because a match is removed.
	/// </summary>
	public bool isDetected(GameObject searched)
	{
		if (wastesDetected.Contains(searched))
		{
			wastesDetected.Remove (searched);
			return true;
		}
		else
		{
			return false;
		}
	}

}
