/*
 * Raises the static OnInitialize event from Start only while Time.time is still 0.
 */
using UnityEngine;

public class Initialization : MonoBehaviour {

	public static System.Action OnInitialize;

	// Use this for initialization
	void Start () {
		if (Time.time == 0 && OnInitialize != null)
			OnInitialize ();
	}
}
