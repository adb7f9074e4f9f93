/*
 * Hides the quit prompt at start and toggles it with Escape; GUI button 10 closes it and quits,
 * button 11 only closes it.
 */
using UnityEngine;

public class QuitApplicationBehaviour : MonoBehaviour {
	
	public GameObject PromptBox;

	void Start () {
		PromptBox.SetActive(false);
		GUIElementGenerator.OnButtonPressed += GameQuitManagement;
	}
	
	void OnDestroy () {
		GUIElementGenerator.OnButtonPressed -= GameQuitManagement;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(!PromptBox.activeSelf)
				PromptBox.SetActive(true);
			else
				PromptBox.SetActive(false);
		}
	}
	
	void GameQuitManagement(int id) {
		if (id == 10 || id == 11) {
			PromptBox.SetActive (false);
			if (id == 10) {
				Application.Quit ();
			}
		}
	}
}
