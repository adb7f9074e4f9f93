/*
 * Counts play time into the static timer with a coroutine that adds each frame's delta, stops and
 * restarts it on GameEvents.OnLevelPauseOrResume, and swaps in a fresh timer on disable.
 */
using UnityEngine;
using System.Collections;

public class TimeManager : MonoBehaviour {
	
	public static Timer timer = new Timer (); 
	
	void Start () {
        GameEvents.OnLevelPauseOrResume += SetTimeCount;
		// Started by name so StopCoroutine("CountTime") can stop it.
		StartCoroutine ("CountTime");
	}
	
	IEnumerator CountTime() {
		while (true) {
			timer.AddTime (Time.deltaTime);
			yield return null;
		}
	}

    void SetTimeCount(bool pause)
    {
        if (pause)
        {
            StopCoroutine("CountTime");
        }
        else
        {
            StartCoroutine("CountTime");
        }
    }

	void OnDisable () {
		timer = new Timer ();
	}
	
	
	public class Timer {
		
		int milli ;
		float rest ;
		
		public Timer () {
			milli = 0;
			rest = 0f ;
		}
		
		public void AddTime (float addedMilli) {
			// Whole milliseconds go to milli and the fraction carries: 16.6 ms adds 16 and keeps
			// 0.6, the next 16.6 ms adds 17 and keeps 0.2.
			milli += (int)(addedMilli * 1000f + rest);
			rest = ( addedMilli * 1000f + rest ) % 1 ;
		}
		
		public int Milli { get { return milli % 1000 ; } }
		
		public int Sec {get { return (milli / 1000) % 60 ;}}
		
        public int rawSec { get { return  milli / 1000 ;}}
        
		/// <summary>
		/// For milli 125430: Min 2, Sec 5, Milli 430.
		/// </summary>
		public int Min {get { return milli / 1000 /60 ;}}
		
        public float GetRawTime () { return milli + rest ; }
	}
}
