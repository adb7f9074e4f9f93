/*
 * Cycles this object's SpriteRenderer through the sprites array at about speed frames per second,
 * looping back to the first sprite.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour {

	public Sprite[] sprites;
	private float rate;
	public float speed = 5;
	private int actualPos;
	private int length;
	private float deltaTime;

	//****** GENERIC METHODS

	// Initial setup
	void Start () {
		length = sprites.GetLength(0);
	}
	
	// Update is called once per frame
	void Update () {
		// Seconds per frame, so speed 5 gives 0.2 seconds.
		rate = 1f/speed;

		deltaTime += Time.deltaTime;
		if(deltaTime >= rate) {
			deltaTime = 0;
			// The wrap happens before indexing, so actualPos never reads past the array's end.
			if(actualPos >= length) {
				actualPos = 0;
			}
			this.GetComponent<SpriteRenderer>().sprite = sprites[actualPos];
			actualPos++;
		}
	}
}
