/*
 * Singleton component that logs, with its runtime type name, when it is enabled, disabled, and
 * when the application quits.
 */
using UnityEngine;

public class TestSingleton : Singleton<TestSingleton> {
	
	void OnEnable() {
		Debug.Log(string.Format("({0}) is Enabled !", GetType()));
	}
	
	void OnDisable() {
		Debug.Log(string.Format("({0}) is Disabled !", GetType()));
	}
	
	void OnSceneLoad() {
		Debug.Log(string.Format("({0}) Scene is loaded !", GetType()));
	}

	void OnApplicationQuit() {
		Debug.Log(string.Format("({0}) Application is quitting !", GetType()));
	}
}
