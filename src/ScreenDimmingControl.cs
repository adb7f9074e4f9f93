/*
 * Sets the device's screen sleep timeout once when the scene starts. When neverSleep is set, the
 * screen never sleeps. Otherwise it uses sleepTime, or the system setting when sleepTime is 0.
 */
using UnityEngine;

public class ScreenDimmingControl : MonoBehaviour 
{
	public int sleepTime = 0;
	public bool neverSleep = true;

	bool NeverSleep
	{
		get{return neverSleep;}
		set{neverSleep = value;}
	}

	// Use this for initialization
	void Start () 
	{
		if(!neverSleep)
		{
			if(sleepTime != 0)
			{
				Screen.sleepTimeout = sleepTime;
			}
			else
			{
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
			}
		}
		else
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
