/*
 * Shows a flag sprite for the current language, refreshed through Language.OnLanguageChange, and
 * opens or closes the language chooser.
 */
using UnityEngine;

public class LanguageButtonBehaviour : MonoBehaviour {
	
	public SpriteRenderer flag;
	public Sprite[] flag_images;
	public GameObject languageChooser;
	
	void Start() {
		Language.OnLanguageChange += ChangeFlag;
		// flag_images must be ordered like the language enum values.
		flag.sprite = flag_images [(int)Language.CurrentLanguage];
	}
	
	/// <summary>
	/// Unsubscribing here keeps the static event from calling a destroyed object.
	/// </summary>
	void OnDestroy() {
		Language.OnLanguageChange -= ChangeFlag;
	}
	
	public void ToggleLanguageChooser (bool toggle) {
		// Flips the chooser's active state on each call.
		if(languageChooser.activeSelf)
		{
			languageChooser.SetActive(false);
		}
		else {
			languageChooser.SetActive(true);
		}
	}

	void ChangeFlag() {
		flag.sprite = flag_images[(int)Language.CurrentLanguage];
	}
}
