/*
 * Draws an immediate-mode GUI label or button, in the editor too, with optional translation
 * through Dictionary. A button fires the static OnButtonPressed event and then loads a level or
 * opens a URL. The FadeOff coroutines animate the text alpha from a curve and always restore the
 * colour captured in Awake at the end.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class GUIElementGenerator : MonoBehaviour 
{
	/// <summary>
	/// Delegate asigné à l'event OnButtonPressed.
	/// </summary>
	public delegate void ButtonPressed(int buttonId);
	/// <summary>
	/// Event appellé lorsqu'un bouton à envoyer un évenement.
	/// </summary>
	public static event ButtonPressed OnButtonPressed;

	/// <summary>
	/// L'ordre de dessin du composant.
	/// </summary>
	public int depth = 0;

	/// <summary>
	/// Les dimensions et la position de départ de l'objet, par rapport au sommet haut gauche de l'écran.
	/// </summary>
	public Rect metrics;

	/// <summary>
	/// Le texte d'origine.
	/// </summary>
	public string text = string.Empty;
	
	/// <summary>
	/// Le texte à afficher (éventuellement traduit).
	/// </summary>
	private string translatedText;

	/// <summary>
	/// Un level à charger lorsque l'évenement click est lancé.
	/// </summary>
	public string levelName = string.Empty;
	/// <summary>
	/// Opened on click only when no level name is set.
	/// </summary>
	public string URL = string.Empty;

	public bool useDictionary = false;

	public GUIStyle style = new GUIStyle();

	public int id;

	public bool throwAnEvent;
	
	public Color tint = Color.white;

	bool pushed;

	bool loadALevel;
	bool URL_Entered;

	Color textColor;

	void Awake()
	{
		// The base text colour is captured here, before any fade runs, because every FadeOff works
		// from it and restores it.
		translatedText = text;
		Language.OnLanguageChange += TranslateText;
		TranslateText();

		textColor = style.normal.textColor;
	}

	void Start()
	{
		// When both a level and a URL are set, the level wins because OnGUI checks it first.
		loadALevel = string.IsNullOrEmpty(levelName) ? false : true;
		URL_Entered = string.IsNullOrEmpty(URL) ? false : true;

		if(loadALevel && URL_Entered)
		{
			Debug.LogError("Error : An url and a level cannot be loaded together.\nInstead, only the level will be loaded.");
		}
	}

	/// <summary>
	/// Unsubscribing keeps the static language event from calling into a destroyed component.
	/// </summary>
	void OnDestroy()
	{
		Language.OnLanguageChange -= TranslateText;
	}
	
	/// <summary>
	/// Affiche l'élement GUI.
	/// </summary>
	public void OnGUI()
	{
		GUIAspectRatio.SetAspectRatio();

		// In GUI.depth, lower values are drawn on top.
		GUI.depth = depth;
		GUI.backgroundColor = tint;

		// A button is drawn only when a click would do something. Otherwise the text is drawn as a
		// plain label.
		if(throwAnEvent || loadALevel || URL_Entered)
		{
			pushed = GUI.Button(metrics, translatedText, style);
			if(pushed)
			{
				// The event fires before the level load or URL, so listeners run either way.
				if(throwAnEvent && OnButtonPressed != null)
				{
					OnButtonPressed(id);
				}
				
				if(loadALevel)
				{
					Application.LoadLevel(levelName);
				}
				else if(URL_Entered)
				{
					Application.OpenURL(URL);
				}
			}
		}
		else
		{
			GUI.Label(metrics, translatedText, style);
		}
	}

	/// <summary>
	/// Traduit le texte en fonction du dictionnaire et de la langue courante.
	/// </summary>
	public void TranslateText()
	{
		// The original text is the dictionary key. An empty text or a disabled dictionary shows
		// the text unchanged.
		if(!string.IsNullOrEmpty(text) && useDictionary)
		{
			translatedText = Dictionary.GetItem(text);
			print ("GUIElement - Translation loaded in " + Language.CurrentLanguage.ToString());
		}
		else
		{
			translatedText = text;
		}
	}

	/// <summary>
	/// Le texte affiché.
	/// </summary>
	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			// Setting the text re-translates it at once.
			text = value;
			TranslateText();
		}
	}
	
	public IEnumerator FadeOff(float showingPeriod, AnimationCurve curve, float animationSpeed, bool repeat, CoroutineParameters parameter)
	{
		float elapsedTime = 0;
		
		if(repeat)
		{
			while(parameter.mBool)
			{
				float alpha = curve.Evaluate(elapsedTime);
				// The text alpha becomes the base alpha minus (1 - curve value). With a base alpha
				// of 1 and a curve value of 0.3, it becomes 0.3.
				style.normal.textColor = textColor - new Color(0, 0, 0 , 1 - alpha);
				
				// animationSpeed 2 makes one pass over the curve take 0.5 s.
				elapsedTime += Time.deltaTime * animationSpeed;
				if(elapsedTime >= 1)
				{
					// Subtracting 1 wraps the curve time into [0, 1) while parameter.mBool stays
					// true.
					elapsedTime -= 1;
				}
				
				yield return null;
			}
		}
		else
		{
			while(elapsedTime < 1)
			{
				float alpha = curve.Evaluate(elapsedTime);
				style.normal.textColor = textColor - new Color(0, 0, 0 , 1 - alpha);
				
				elapsedTime += Time.deltaTime * animationSpeed;
				
				yield return null;
			}
		}
		
		style.normal.textColor = textColor;
	}
	
	public IEnumerator FadeOff(float showingPeriod, AnimationCurve curve, float animationSpeed)
	{
		float elapsedTime = 0;
		
		while(elapsedTime < 1)
		{
			float alpha = curve.Evaluate(elapsedTime);
			style.normal.textColor = textColor - new Color(0, 0, 0 , 1 - alpha);
			
			elapsedTime += Time.deltaTime * animationSpeed;
			
			yield return null;
		}
		
		style.normal.textColor = textColor;
	}
	
	public IEnumerator FadeOff(float showingPeriod, AnimationCurve curve, float animationSpeed, System.Action callback)
	{
		float elapsedTime = 0;
		
		while(elapsedTime < 1)
		{
			float alpha = curve.Evaluate(elapsedTime);
			style.normal.textColor = textColor - new Color(0, 0, 0 , 1 - alpha);
			
			elapsedTime += Time.deltaTime * animationSpeed;
			
			yield return null;
		}
		
		style.normal.textColor = textColor;
		
		// The callback runs only after the full pass, once the colour is restored.
		callback();
	}
	
	public IEnumerator FadeOff(float showingPeriod, AnimationCurve curve, bool repeat, CoroutineParameters parameter)
	{
		float elapsedTime = 0;
		
		if(repeat)
		{
			while(parameter.mBool)
			{
				float alpha = curve.Evaluate(elapsedTime);
				style.normal.textColor = textColor - new Color(0, 0, 0 , 1 - alpha);
				
				// This overload runs at real time, so each pass over the curve takes one second.
				elapsedTime += Time.deltaTime;
				if(elapsedTime >= 1)
				{
					elapsedTime -= 1;
				}
				
				yield return null;
			}
		}
		else
		{
			while(elapsedTime < 1)
			{
				float alpha = curve.Evaluate(elapsedTime);
				style.normal.textColor = textColor - new Color(0, 0, 0 , 1 - alpha);
				
				elapsedTime += Time.deltaTime;
				
				yield return null;
			}
		}
		
		style.normal.textColor = textColor;
	}
}
