/*
 * Spawns one cat under this handler and keeps it parked out of view. When ShowCat wins a random
 * roll, the cat rises and sinks along a curve. Clicking the cat plays a sound, then shows a
 * "+2000" text effect and adds 2000 to the sorting score. CatAction sets the cat's canBeClicked
 * flag and CatClicked clears it, so each show pays out at most once.
 */
using UnityEngine;
using System.Collections;

public class CatInTrashHandler : MonoBehaviour 
{
	public GameObject catPrefab;
	CatInTrashBehaviour catInstance;
	public AnimationCurve catShowCurve;

	public float showLength;
	public float showProbability;

	private int cooldown;
	public AudioSource catMew;

	public TextInterpolation pointsAdditionEffect;
	public SortingScore _sortingScore;

	// Use this for initialization
	void Start () 
	{
		catInstance = (Instantiate(catPrefab, transform.position, transform.rotation) as GameObject).GetComponent<CatInTrashBehaviour>();
		catInstance.transform.parent = transform;
		// The cat is parked at world position (0, 20, 0) until CatAction moves it.
		catInstance.transform.position = Vector3.up * 20;
	}

	public void ShowCat()
	{
		if(cooldown > 0)
		{
			cooldown --;
		}
		else
		{
			// Only a roll strictly between 0 and 1 counts as a hit. With showProbability 4 that is
			// about one roll in four. With a showProbability of 1 or less, nearly every roll hits.
			float isCat = Random.Range(0f, showProbability);
			
			if(isCat > 0 && isCat < 1)
			{
				StartCoroutine(CatAction());
				// After a show, the next ShowCat call only counts cooldown back down to 0, so
				// shows never happen on two consecutive calls.
				cooldown ++;
			}
		}
	}
	
	IEnumerator CatAction()
	{
		float timer = 0f;
		catInstance.canBeClicked = true;
		while(timer < 1)
		{
			// Dividing by showLength makes the pop-up last showLength seconds. The curve gives the
			// height above the handler at each point of that time.
			timer += Time.deltaTime / showLength;
			catInstance.transform.position = transform.position + Vector3.up * catShowCurve.Evaluate(timer);
			yield return null;
		}
		catInstance.transform.position = Vector3.up * 20;
	}
	
	public void CatClicked()
	{
		catInstance.canBeClicked = false;
		catMew.Play();

		StartCoroutine(PointsAddition());
	}

	IEnumerator PointsAddition()
	{
		// After about 0.5 s the timer drops below 1, and the text effect starts with the remaining
		// time. The points are added once the full 1.5 s has run out.
		float timer = 1.5f;
		bool interpolationStarted = false;

		while(true)
		{
			if(timer > 0)
			{
				if(!interpolationStarted && timer <1 )
				{
					pointsAdditionEffect.startInterpolation(timer);
					pointsAdditionEffect.textFrom.text = "+2000";
					interpolationStarted = true;
				}

				timer -= Time.deltaTime;
				yield return null;
			}
			else
			{
				pointsAdditionEffect.textFrom.text = string.Empty;
				pointsAdditionEffect.ResetInterpolation();
				
				_sortingScore.successfulSortingCalculated += 2000;

				break;
			}
		}
	}
}
