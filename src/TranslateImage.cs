/*
 * Sets the Image sprite to the current language's entry at start and on every
 * Language.OnLanguageChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslateImage : MonoBehaviour {

    public Image image;
	public Sprite[] sprites;

	void Start () {
		Language.OnLanguageChange += ChangeImage;
		ChangeImage ();
	}

	void OnDestroy () {
		Language.OnLanguageChange -= ChangeImage;
	}

	void ChangeImage() {
        image.sprite = sprites[(int)Language.CurrentLanguage];
	}
}
