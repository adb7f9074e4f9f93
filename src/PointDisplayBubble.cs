/*
 * Shows floating "+N" bonus and "Ns" malus labels that rise and fade above this object for
 * infoDelay seconds. A timer of -1 means that label is hidden; DisplayBonus and DisplayMalus start
 * their label by resetting its timer to 0. Both labels read the same pointToDisplay, so the latest
 * call sets the number both show.
 */
using UnityEngine;

public class PointDisplayBubble : MonoBehaviour 
{
	public GUIStyle PointDisplayBubbleStyle;
	public GUIStyle SecondDisplayBubbleStyle;

	float pointToDisplay;

	Camera cameraComp;

	float changeTimeBonus = -1;
	float changeTimeMalus = -1;

	public float infoDelay = 1.5f;

	float GUIScale;

	float lowerPos;
	float higherPos;
	float relatifTime;

	Rect bonusRect = new Rect(0,0,30,10);
	Rect malusRect = new Rect(0,0,30,10);

	public AnimationCurve slidingAnimation = new AnimationCurve(new Keyframe[]{new Keyframe(0,0), new Keyframe(1,1)});
	public AnimationCurve alphaAnimation = new AnimationCurve(new Keyframe[]{new Keyframe(0,0), new Keyframe(1,1)});

	public Color bonusTextColor;
	public Color malusTextColor;

	// Use this for initialization
	void Start () 
	{
		pointToDisplay = 0;

		cameraComp = GameObject.Find("Main Camera").camera;

		// The lower limit is truncated to an integer; the upper is not.
		lowerPos = (int)(CameraAspectRatio.basicHeight / 2.5f);
		higherPos = CameraAspectRatio.basicHeight / 5;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void DisplayBonus(float bonus)
	{
		changeTimeBonus = 0;
		pointToDisplay = bonus;
	}
	
	public void DisplayMalus(float secondsMalus)
	{	
		changeTimeMalus = 0;
		pointToDisplay = secondsMalus;
	}

	void OnGUI()
	{
		GUIAspectRatio.SetAspectRatio();

		if(changeTimeBonus > -1)
		{
			changeTimeBonus += Time.deltaTime;
			// Past infoDelay the timer goes back to -1 and the label stops drawing.
			if(changeTimeBonus < infoDelay)
			{

				// Normalised time from 0 to 1 drives both the slide and the alpha curves.
				relatifTime = changeTimeBonus  / infoDelay;

				bonusRect.center = cameraComp.WorldToScreenPoint(transform.position);
				// The screen point is divided by the smaller GUI ratio to bring it into the scaled
				// GUI space set above.
				bonusRect.center /= GUIAspectRatio.horizRatio < GUIAspectRatio.vertRatio ? GUIAspectRatio.horizRatio : GUIAspectRatio.vertRatio;

				// The offset goes from lowerPos + 45 at the start to higherPos + 45 at the end. If
				// basicHeight were 600, that would be 285 down to 165, so the label rises.
				bonusRect.y += (1-slidingAnimation.Evaluate(relatifTime)) * 
					(lowerPos - higherPos) + higherPos + 45;

				bonusTextColor.a = alphaAnimation.Evaluate(relatifTime);
				PointDisplayBubbleStyle.normal.textColor = bonusTextColor;

				GUI.Label(bonusRect, ("+" + pointToDisplay), PointDisplayBubbleStyle);
			}
			else
			{
				changeTimeBonus = -1;
			}
		}

		if(changeTimeMalus > -1)
		{
			changeTimeMalus += Time.deltaTime;

			if(changeTimeMalus < infoDelay)
			{

				relatifTime = changeTimeMalus  / infoDelay;
			
				malusRect.center = cameraComp.WorldToScreenPoint(transform.position);
				malusRect.center /= GUIAspectRatio.horizRatio < GUIAspectRatio.vertRatio ? GUIAspectRatio.horizRatio : GUIAspectRatio.vertRatio;
			
				malusRect.y += (1-slidingAnimation.Evaluate(relatifTime)) * 
					(lowerPos - higherPos) + higherPos + 45;

				malusTextColor.a = alphaAnimation.Evaluate(relatifTime);
				SecondDisplayBubbleStyle.normal.textColor = malusTextColor;

				GUI.Label(malusRect, (pointToDisplay + "s"), SecondDisplayBubbleStyle);
			}
			else
			{
				changeTimeMalus = -1;
			}
		}
	}

}
