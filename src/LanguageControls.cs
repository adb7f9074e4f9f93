/*
 * Sets Language.CurrentLanguage to the given value when called.
 */
using UnityEngine;

public class LanguageControls : MonoBehaviour {
	
	public void ChangeLanguage(Language.e_language language) {
		Language.CurrentLanguage = language;
	}
}
