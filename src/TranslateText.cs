/*
 * Keeps a UI Text in the current language by replacing its shown string with the Dictionary entry
 * found for it, at Awake and on each language change.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]

public class TranslateText : MonoBehaviour {

	private Text textComponent;

	// Processing once at the beginning
	void Awake () {
		textComponent = gameObject.GetComponent <Text>();
		ActualizeText ();
	}

	void OnEnable() {
		Language.OnLanguageChange += ActualizeText;
	}
	
	void OnDisable() {
		Language.OnLanguageChange -= ActualizeText;
	}

	public void ActualizeText() {
		// GetItem finds the shown string in either table, so this can run again after every
		// change.
		textComponent.text = Dictionary.GetItem (textComponent.text);
	}
}
