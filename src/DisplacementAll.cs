/*
 * Chooses one movement mode for the trash object. At Start it finds the target, by the "Trash" tag
 * when none is assigned, caches its three displacement components and enables the mode picked by
 * the flags. A pause event turns all three modes off, and resuming applies the flag choice again.
 */
using UnityEngine;

public class DisplacementAll : MonoBehaviour 
{
	public GameObject target;
	public bool tactile;
	public bool accelero;
	public bool justClav;
	
	Displacement keyboardDisp;
	DisplacementAccelerometer accelerometerDisp;
	DisplacementTactile tactileDisp;
	
	void Start () 
	{
        // This handler is registered before the components are looked up. Activate ignores
        // components that were not found.
        GameEvents.OnLevelPauseOrResume += (paused) => 
        {
            if (!paused)
                this.SwitchDisplacement();
            else
                Activate(false, false, false);
        };

		if(target == null)
		{
			target = GameObject.FindGameObjectWithTag("Trash");
		}
		
		keyboardDisp = target.GetComponent<Displacement>();
		accelerometerDisp = target.GetComponent<DisplacementAccelerometer>();
        tactileDisp = target.GetComponent<DisplacementTactile>();
		
		SwitchDisplacement();
	}
	
	void SwitchDisplacement () 
	{
		// Setting both flags only logs an error and changes nothing. Keyboard control stays on
		// alongside either touch or accelerometer, and with no flag set, no mode is touched.
		if (accelero && tactile)
		{
			Debug.LogError(new System.ArgumentException("Impossible d'activer le tactile et l'accelerometre en même temps"));
		}
		
		else if(accelero)
		{
            Activate(true, true, false);
		}
		
		else if(tactile)
		{
            Activate(true, false, true);
		}
		
		else if(justClav)
		{
            Activate(true, false, false);
		}
	}

    void Activate(bool clavier, bool accelerometre, bool tactile)
    {
        Debug.Log(clavier + " " + accelerometre + " " + tactile); //Controle console

        // Each component is checked separately, so a target carrying only some of the displacement
        // scripts still works.
        if (keyboardDisp != null)
            keyboardDisp.ActivateClav = clavier;
        if (accelerometerDisp != null)
            accelerometerDisp.ActivateAcce = accelerometre;
        if (tactileDisp != null)
            tactileDisp.ActivateTact = tactile;
    }

}
