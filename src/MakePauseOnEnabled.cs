/*
 * Stops game time while enabled and sets it back to normal speed when disabled.
 */
using UnityEngine;

public class MakePauseOnEnabled : MonoBehaviour {

	void OnEnable () {
		Time.timeScale = 0;
	}

	void OnDisable () {
		Time.timeScale = 1;
	}	
}
