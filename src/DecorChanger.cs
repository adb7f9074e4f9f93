/*
 * Changes the background, middle and foreground materials on every stepBetweenChanges-th
 * OnComboPhase event, cycling through the decor list.
 */
using UnityEngine;

public class DecorChanger : MonoBehaviour 
{
	public int stepBetweenChanges;
	private int nextDecorCountdown = 1;

	public MeshRenderer backgroundMesh;
	public MeshRenderer medianPlanMesh;
	public MeshRenderer foregroundMesh;

	public Material[] backgrounds;
	public Material[] medianPlans;
	public Material[] foregrounds;

	private int currentDecorID;

	// Use this for initialization
	void Start () 
	{
		GameEvents.OnComboPhase += SwitchDecor;
	}

	void SetDecorToType(int type)
	{
		// When an array is shorter than the others, its index is clamped to its last entry. For
		// example, type 2 with two foregrounds uses foregrounds[1].
		backgroundMesh.material = backgrounds[type < backgrounds.Length ? type : backgrounds.Length - 1];
		medianPlanMesh.material = medianPlans[type < medianPlans.Length ? type : medianPlans.Length - 1];
		foregroundMesh.material = foregrounds[type < foregrounds.Length ? type : foregrounds.Length - 1];
	}

	void SwitchDecor()
	{
		// The countdown starts at 1. With stepBetweenChanges = 3, the first two calls only count
		// up to 3, and the third changes the decor.
		if(nextDecorCountdown < stepBetweenChanges)
		{
			nextDecorCountdown ++;
		}
		else
		{
			currentDecorID ++;
			// The decor number wraps on the backgrounds array length.
			if(currentDecorID > backgrounds.Length - 1)
			{
				currentDecorID = 0;
			}
			SetDecorToType(currentDecorID );
			nextDecorCountdown = 1;
		}
	}
}
