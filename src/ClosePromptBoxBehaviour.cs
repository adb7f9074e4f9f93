using UnityEngine;
using UnityEngine.UI;

// Classe servant à fermer la prompBox selon l'id du bouton
// Ceci dans le cas du changement de langue faisable dans les menu in-game ou titlescreen

public class ClosePromptBoxBehaviour : MonoBehaviour {

	public GameObject promptBox;
	public int buttonId = 30;
	
	void OnEnable() {
		GUIElementGenerator.OnButtonPressed += ClosePromptBox;
	}
	
	void OnDisable() {
		GUIElementGenerator.OnButtonPressed -= ClosePromptBox;
	}
	
	/// <summary>
	/// Shadows the field with the parameter, so this.buttonId is needed to compare against the
	/// configured id.
	/// </summary>
	void ClosePromptBox(int buttonId) {
		if (buttonId == this.buttonId) {
			promptBox.SetActive(false);
		}
	}
}
