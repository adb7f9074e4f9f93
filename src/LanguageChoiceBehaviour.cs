/*
 * Hides the language prompt at start; GUI buttons with id 0 or 1 set the language cast from that
 * id and close the prompt.
 */
using UnityEngine;

public class LanguageChoiceBehaviour : MonoBehaviour {
	
	public GameObject PromptBox;
	
	// Use this for initialization
	void Start () {
		PromptBox.SetActive (false);
		GUIElementGenerator.OnButtonPressed += ChangeActualLanguage;
	}
	
	void OnDisable() {
		GUIElementGenerator.OnButtonPressed -= ChangeActualLanguage;
	}
	
	void ChangeActualLanguage(int id) {
		if (id == 0 || id == 1) {
			Language.CurrentLanguage = (Language.e_language)id;
			PromptBox.SetActive(false);
		}
	}
}
