/*
 * Draws a pause toggle through the resolution-scaled GUI and, when the toggle changes, freezes or
 * resumes time and sound and swaps the button texture.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ReturnMenuButton : MonoBehaviour {

	public Rect rect;
	public bool menuToggle;
	public Texture2D currentTexture;
	public SoundControl soundControl_script;
	public Texture2D[] menuTexture = new Texture2D[2];
	
	bool previousState = new bool();

	void OnGUI(){
		
		GUIAspectRatio.SetAspectRatio();
		previousState = menuToggle;
		
		menuToggle = GUI.Toggle( rect , menuToggle,currentTexture, GUIStyle.none );
		// Acting only on a change keeps setPause from running on every OnGUI event.
		if(previousState != menuToggle){
			setPause(menuToggle);
		}
	}
	
	public void setPause(bool pause){
		if(pause == true){
			currentTexture = menuTexture[1];
			Time.timeScale = 0;
			soundControl_script.changePause(true);
		}else{
			currentTexture = menuTexture[0];
			Time.timeScale = 1;
			soundControl_script.changePause(false);
		}
	}
}
