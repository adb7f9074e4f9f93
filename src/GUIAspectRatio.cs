/*
 * Scales Unity's immediate-mode GUI from a 1280x720 reference layout to the real screen by setting
 * GUI.matrix. Each SetAspectRatio overload takes the smaller of the horizontal and vertical scale
 * factors so the whole layout fits, then centres it by offsetting along the other axis. The other
 * overloads add an extra scale factor and a rotation. It must run inside OnGUI before the controls
 * it should affect, since GUI.matrix applies to later GUI calls.
 */
using UnityEngine;

// -------------------------------------------------------
// --	AspectRatio reacts to different resolutions -------
// -------------------------------------------------------


public class GUIAspectRatio : MonoBehaviour {

	public static int screenWidth, screenHeight;
	/// <summary>
	/// About 1.778 with the 1280x720 reference size.
	/// </summary>
	public static float basicRatio = CameraAspectRatio.basicWidth / CameraAspectRatio.basicHeight;
	public static float horizRatio;
	public static float vertRatio;
	
	// Update is called once per frame
	void Update () {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	// This is what adjusts the GUI to the resolution
	public static void SetAspectRatio(){
		horizRatio = Screen.width / CameraAspectRatio.basicWidth;
		vertRatio = Screen.height / CameraAspectRatio.basicHeight;
		
		
		
		Vector3 offset = new Vector3(0,0,0);
		Quaternion rotation = Quaternion.identity;
		Vector3 scale;
		
		// Example: 1024x768 gives 0.8 and about 1.067, so width limits the scale to 0.8 and the
		// layout moves down by (768 - 576) / 2 = 96 pixels to centre it vertically.
		if(horizRatio < vertRatio)
		{
			scale = new Vector3(horizRatio , horizRatio , 1f);
			offset.x = 0;
			offset.y += (Screen.height - Screen.width / basicRatio) / 2f;
		}else{
			scale = new Vector3(vertRatio , vertRatio , 1f);
			offset.y = 0;
			// Example: 1920x1080 gives 1.5 on both axes, so this branch runs with an offset of 0;
			// a wider screen gets a positive horizontal offset instead.
			offset.x += (Screen.width - Screen.height * basicRatio) / 2f;
		}
		
		GUI.matrix = Matrix4x4.TRS(offset , rotation , scale);
	}
	
	// This is what adjusts the GUI to the resolution
	public static void SetAspectRatio(float custom_scale){
		horizRatio = Screen.width / CameraAspectRatio.basicWidth;
		vertRatio = Screen.height / CameraAspectRatio.basicHeight;
		
		
		
		Vector3 offset = new Vector3(0,0,0);
		Quaternion rotation = Quaternion.identity;
		Vector3 scale;
		
		if(horizRatio < vertRatio)
		{
			scale = new Vector3(horizRatio * custom_scale, horizRatio * custom_scale, 1f);
			offset.x = 0;
			offset.y += (Screen.height - Screen.width / basicRatio) / 2f;
		}else{
			scale = new Vector3(vertRatio * custom_scale, vertRatio * custom_scale, 1f);
			offset.y = 0;
			offset.x += (Screen.width - Screen.height * basicRatio) / 2f;
		}
		
		GUI.matrix = Matrix4x4.TRS(offset , rotation , scale);
	}
	
	// This is what adjusts the GUI to the resolution
	public static void SetAspectRatio(float custom_scale , float custom_rotation){
		horizRatio = Screen.width / CameraAspectRatio.basicWidth;
		vertRatio = Screen.height / CameraAspectRatio.basicHeight;
		
		
		
		Vector3 offset = new Vector3(0,0,0);
		// TRS scales first, then rotates about the GUI origin at the top-left, then adds the
		// offset, so the rotation does not pivot on the layout centre.
		Quaternion rotation = Quaternion.AngleAxis(custom_rotation , Vector3.forward);
		Vector3 scale;
		
		if(horizRatio < vertRatio)
		{
			scale = new Vector3(horizRatio * custom_scale, horizRatio * custom_scale, 1f);
			offset.x = 0;
			offset.y += (Screen.height - Screen.width / basicRatio) / 2f;
		}else{
			scale = new Vector3(vertRatio * custom_scale, vertRatio * custom_scale, 1f);
			offset.y = 0;
			offset.x += (Screen.width - Screen.height * basicRatio) / 2f;
		}
		
		GUI.matrix = Matrix4x4.TRS(offset , rotation , scale);
	}
}
