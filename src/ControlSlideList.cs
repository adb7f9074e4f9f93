/*
 * Each frame the first touch lies on this object's 2D collider, or on a mouse click, the linked
 * SlideList steps in the set direction.
 */
using UnityEngine;

public class ControlSlideList : MonoBehaviour {

	public SlideList slideList;
	public Direction direction = Direction.down;
	private Touch touch;

	void Update() {
		if(Input.touchCount > 0) {
			touch = Input.GetTouch(0);

			if(collider2D.OverlapPoint(slideList.camera.ScreenToWorldPoint(touch.position)))
				slideList.StepSlide(direction);
		}
	}

	void OnMouseDown() {
		slideList.StepSlide(direction);
	}
}
