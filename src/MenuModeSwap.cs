/*
 * Slides a camera between two positions over animationDuration seconds, each LaunchMenuSwap call
 * going the opposite way from the last.
 */
using UnityEngine;
using System.Collections;

public class MenuModeSwap : MonoBehaviour {
	
	public GameObject camera;
	
	public Vector3 originalPosition;
	public Vector3 endPosition;
	public float animationDuration;
	
	private float timer;
	private bool basicPositions = false;
	
	void Start () {
		
	}
	
	public void LaunchMenuSwap() {
		if(basicPositions)
			StartCoroutine(SwapAnimation(endPosition,originalPosition));
		else
			StartCoroutine(SwapAnimation(originalPosition, endPosition));
		
		basicPositions = !basicPositions;
	}
	
	IEnumerator SwapAnimation(Vector3 begin, Vector3 end) {
		timer = animationDuration;
		
		while(true) {
			// A zero duration skips straight to the end position.
			if(timer > 0) {
				timer -= Time.deltaTime;
				// timer/animationDuration falls from 1 to 0, moving from begin to end; with a 2
				// second duration, 0.5 seconds in gives 0.75, a quarter of the way.
				camera.transform.position = Vector3.Lerp(end,begin,timer/animationDuration);
				yield return null;
			}
			else {
				camera.transform.position = end;
				break;
			}
		}
	}
}
