using System;

/// <summary>
/// The current language. Its values index Dictionary's word lists: 0 the French texts, 1 the
/// English ones.
/// </summary>
public class Language {

	public enum e_language {
		french = 0,
		english = 1
	}

	public static event Action OnLanguageChange;

	private static e_language currentLanguage = e_language.french;

	/// <summary>
	/// Setting it raises OnLanguageChange, so every listener translates at once.
	/// </summary>
	public static e_language CurrentLanguage {
		get { return currentLanguage; }
		set {
			currentLanguage = value;
			if (OnLanguageChange != null) {
				OnLanguageChange();
			}
		}
	}
}
