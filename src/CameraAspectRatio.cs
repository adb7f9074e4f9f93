using UnityEngine;

//-------------------------------------------------------
//--	CameraAspectRatio reacts to different resolutions --
//-------------------------------------------------------


[ExecuteInEditMode]

public class CameraAspectRatio : MonoBehaviour {

	private int screenWidth, screenHeight;
	
	private float currentRatio;
	

	// Basic is 16:9 (1280:720)
	private float basicRatio = GUIAspectRatio.basicRatio;
	public static float basicCameraSize = 5.4f;
	
	// Original sizes
	public static float basicWidth = 1280;
	public static float basicHeight = 720;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		currentRatio = (float)screenWidth / (float)screenHeight;
		
		SetAspectRatio();
	}
	
	public void SetAspectRatio(){

		// camera's size definition, simple as that :)		
		if(currentRatio < basicRatio) {
			// On screens narrower than 16:9 the camera grows so the 16:9 width still fits. At
			// 1024x768 the size is 0.75 * 1.778 * 5.4 = 7.2.
			camera.orthographicSize = ((float)screenHeight/(float)screenWidth) * basicRatio * basicCameraSize;
		}else{
			// Wider screens keep the full 16:9 height and show extra width at the sides.
			camera.orthographicSize = basicCameraSize;
		}
	}
}
