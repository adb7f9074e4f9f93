/*
 * Counts sorting mistakes from GameEvents.OnSort and, on ShowRating, animates the stars. Lit stars
 * turn white and the others half-transparent grey; each grows in on a curve after a delay that
 * rises with its index, then lit stars pulse between a dark tone and white. A rating below 1 also
 * disables the next button and dims its child images.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RatingWithStars : MonoBehaviour {
	
	public Image[] stars;
	public float apparitionLength;
	public AnimationCurve apparitionCurve;
	public float starSize;
	public float glowingRate;
	public Color glowingDarkTone;
	public Button nextButton;

	[HideInInspector] public int mistakesMade;

	// Use this for initialization
	void Start () {

		mistakesMade = 0;

		GameEvents.OnSort += OnMistakeMade;
	}

	void OnMistakeMade ( bool noMistakeMade ){

		// A mistake is counted only when the flag is false.
		if(!noMistakeMade)
			mistakesMade++;
	}
	
	public void ShowRating ( int rating ){
		
		if(rating < 1){
			nextButton.interactable = false;

			foreach(Transform i in nextButton.gameObject.transform){
				Image image = i.GetComponent<Image>();
                Color tmpColor = image.color;
                tmpColor.a = 0.5f;
				image.color = tmpColor;
			}
		}

		for(int i=0 ; i<= stars.Length-1 ; i++){
			if(i < rating)
				StartCoroutine(AppearingStar(i, true));
			else
				StartCoroutine(AppearingStar(i, false));
		}
	}

	IEnumerator AppearingStar( int starID, bool glowing ){

		Image star = stars[starID];

		if(glowing){
			star.color = Color.white;
		}else{
            Color lossStart = new Color(0.5f,0.5f,0.5f,0.5f);
            star.color = lossStart;
		}

		RectTransform _rectTransform = star.gameObject.GetComponent<RectTransform>();
		_rectTransform.localScale = Vector3.zero;

		float timer = 0;
		float offsetApparitionTime = apparitionLength * starID;

		while(timer < offsetApparitionTime){
			timer += Time.deltaTime;
			yield return null;
		}
		
		timer = 0;

		while(timer < 1){
			timer += (Time.deltaTime)/apparitionLength;
			_rectTransform.localScale = Vector3.one * apparitionCurve.Evaluate(timer) * starSize ;
			yield return null;
		}
		
		// Glowing stars
		timer = 0;
		// With three stars and length L, star i starts pulsing after i*L + L + (2 - i)*L = 3L
		// seconds, so all lit stars glow in step.
		float offsetGlowingTime = apparitionLength * (2 - starID);

		while(timer < offsetGlowingTime){
			timer += Time.deltaTime;
			yield return null;
		}
		
		
		timer = 1;
		float modifier = -1;

		while(glowing){
			// Timer bounces between 0 and 1, each sweep taking glowingRate seconds; the loop runs
			// for as long as the coroutine lives.
			timer += (Time.deltaTime/glowingRate)*modifier;
			
			if(timer < 0){
				timer = 0;
				modifier = 1;
			}else if(timer > 1){
				timer = 1;
				modifier = -1;
			}
			star.color = Color.Lerp(glowingDarkTone, Color.white, timer);
			yield return null;
		}
	}
}
