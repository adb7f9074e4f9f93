/*
 * Greys out a level marker when the "AvailableLevels" preference differs from this level.
 */
using UnityEngine;

public class MakeItGrey : MonoBehaviour 
{
	public int level;
	public GameObject ground;
	
	public Sprite[] ground_s = new Sprite[2];
	
	public GameObject other;
	
	public Sprite[] other_s = new Sprite[2];
	
	public GameObject moopeez;
	
	public Sprite[] moopeez_s = new Sprite[2];
	
	public Material _greyScale;
	
	public FloatingObject _floatingObject;

	private int availableLevels;

	private int index;

	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 when the key is missing, so 0 is treated as unset and saved as 1.
		availableLevels = PlayerPrefs.GetInt("AvailableLevels");
		
		if(availableLevels == 0)
		{
			Debug.LogError("Unable to access to \"AvailableLevels\" PlayerPref, set to 1");
			PlayerPrefs.SetInt("AvailableLevels" , 1);
			availableLevels = 1;
		}
		// Any mismatch greys the marker, whether level is above or below the stored value.
		if(availableLevels != level)
		{
			SetToGrey ();
		}
	}
	
	void SetToGrey () 
	{	
		if(_greyScale != null)
		{
			// moopeez always gets the grey material when one is set; ground and other are
			// optional.
			moopeez.GetComponent<SpriteRenderer>().material = _greyScale;

			if(ground != null)
			{
				ground.GetComponent<SpriteRenderer>().material = _greyScale;
			}

			if(other != null)
			{
				other.GetComponent<SpriteRenderer>().material = _greyScale;
			}
		}
		
		if(_floatingObject != null)
		{
			// A speed of 0 freezes the FloatingObject at one sampled pose.
			_floatingObject.speed = 0;
		}
	}
}
