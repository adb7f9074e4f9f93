/*
 * Draws an immediate-mode quit prompt over a dimmed screen once Escape is pressed, quitting the
 * application on Yes and hiding the prompt on No. Its three labels are translated once in Start.
 */
using UnityEngine;

[ExecuteInEditMode]

public class QuitApplication : MonoBehaviour {

	bool quit = false;
	
	public GUIStyle darkenStyle;
	public GUIStyle popUpStyle;
	public Rect popUpPosition;
	public GUIStyle yesButtonStyle;
	public Rect yesButtonPosition;
	bool yesButtonPushed;
	public GUIStyle noButtonStyle;
	public Rect noButtonPosition;
	bool noButtonPushed;
	
	public int depth = -10;
	public Color darkenColor = new Color(0.0f,0.0f,0.0f,0.2f);
	
	public string popUpText = "Quitter ?";
	public Color popUpColor = Color.white;
	
	public string yesButtonText = "Oui";
	public Color yesColor = Color.green;
	
	public string noButtonText = "Non";
	public Color noColor = Color.red;

	string[] texts = new string[3];
	
	void Start () {
		// GetItem finds the configured French text in either table and returns the current
		// language's entry, e.g. "Quitter ?" becomes "Exit ?" with English.
		texts[0] = Dictionary.GetItem(popUpText);
		texts[1] = Dictionary.GetItem(yesButtonText);
		texts[2] = Dictionary.GetItem(noButtonText);
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape only opens the prompt; closing it takes the No button.
			quit = true;
		}
	}
	
	void OnGUI () {
		if(quit){
            GUIAspectRatio.SetAspectRatio();
			GUI.depth = depth;
			// backgroundColor is set before each element because it tints whatever is drawn next.
			GUI.backgroundColor = darkenColor;
			GUI.Box(new Rect(0,0,2000,1000),string.Empty, darkenStyle);
			GUI.backgroundColor = popUpColor;
			// Button rectangles inside this group are relative to popUpPosition.
			GUI.BeginGroup(popUpPosition,texts[0], popUpStyle);
			GUI.backgroundColor = yesColor;
			yesButtonPushed = GUI.Button(yesButtonPosition,texts[1], yesButtonStyle);
			GUI.backgroundColor = noColor;
			noButtonPushed = GUI.Button(noButtonPosition,texts[2], noButtonStyle);
			GUI.EndGroup();
			
			// GUI.Button is true only on the frame of the click, so each branch runs once per
			// click.
			if(yesButtonPushed){
				yesButtonPushed = false;
				Application.Quit();
			}
			else if(noButtonPushed){
				noButtonPushed = false;
				quit = false;
			}
			
		}
	}
}
