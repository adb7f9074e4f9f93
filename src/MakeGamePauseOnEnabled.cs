/*
 * Pauses through pauseMenu_script while enabled and, on disable, resumes only if time was running
 * when it was enabled.
 */
using UnityEngine;

public class MakeGamePauseOnEnabled : MonoBehaviour {

	public ReturnMenuButton pauseMenu_script;

	float initialTimeScale = 1;
	
	void OnEnable () {
		initialTimeScale = Time.timeScale;
		pauseMenu_script.setPause (true);
	}
	
	void OnDisable () {
		if(initialTimeScale != 0){
			if(!Application.isLoadingLevel)
				pauseMenu_script.setPause (false);
			else
				Time.timeScale = initialTimeScale;
		}
	}
}
