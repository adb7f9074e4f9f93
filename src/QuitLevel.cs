/*
 * Shows an immediate-mode prompt asking to leave the level, toggled by Escape, and pauses through
 * the ReturnMenuButton on the same object while it is up. The pause state from before it opened is
 * remembered, so closing it with Escape or No puts that state back; Yes unpauses and loads
 * previousLevel.
 */
using UnityEngine;

[ExecuteInEditMode]

public class QuitLevel : MonoBehaviour {

	public bool quit = false ;
	public bool display = false;
	public bool pausePreviousState = false;
	
	public GUIStyle darkenStyle;
	public GUIStyle popUpStyle;
	public Rect popUpPosition;
	public GUIStyle yesButtonStyle;
	public Rect yesButtonPosition;
	bool yesButtonPushed;
	public GUIStyle noButtonStyle;
	public Rect noButtonPosition;
	bool noButtonPushed;

	ReturnMenuButton returnMenu_script;
	public string previousLevel = string.Empty;
		
	public int depth = -10;
	public Color darkenColor = new Color(0.0f,0.0f,0.0f,0.2f);
	
	public string popUpText = "Quitter la partie ?";
	public Color popUpColor = Color.white;
	
	public string yesButtonText = "Oui";
	public Color yesColor = Color.green;
	
	public string noButtonText = "Non";
	public Color noColor = Color.red;
	
	void Start () {
		// The pause calls below depend on a ReturnMenuButton sitting on this same GameObject.
		returnMenu_script = gameObject.GetComponent<ReturnMenuButton>();
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!display){
				display = true;
				// Records whether time was already stopped, e.g. by an open pause menu, so closing
				// the prompt does not resume it.
				pausePreviousState = Time.timeScale == 0 ? true : false;
                returnMenu_script.setPause(true);
			}
			else{
				display = false;
                returnMenu_script.setPause(pausePreviousState);
			}
		}
	}
	
    void OnGUI()
    {
        if (display)
        {
            GUIAspectRatio.SetAspectRatio();
            // Lower GUI.depth values draw on top, so -10 puts the prompt above GUI drawn at
            // greater depth.
            GUI.depth = depth;
            GUI.backgroundColor = darkenColor;
            // A 2000 by 1000 box from the origin dims the view behind the popup, tinted by
            // darkenColor.
            GUI.Box(new Rect(0, 0, 2000, 1000), string.Empty, darkenStyle);
            GUI.backgroundColor = popUpColor;
            // The configured strings are drawn as they are, without a Dictionary lookup; button
            // rectangles are relative to popUpPosition.
            GUI.BeginGroup(popUpPosition, popUpText, popUpStyle);
            GUI.backgroundColor = yesColor;
            yesButtonPushed = GUI.Button(yesButtonPosition, yesButtonText, yesButtonStyle);
            GUI.backgroundColor = noColor;
            noButtonPushed = GUI.Button(noButtonPosition, noButtonText, noButtonStyle);
            GUI.EndGroup();

            if (yesButtonPushed)
            {
                yesButtonPushed = false;
                display = false;
                // Time is resumed before the scene load, not set back to the saved state.
                returnMenu_script.setPause(false);
                Application.LoadLevel(previousLevel);

            }
            else if (noButtonPushed)
            {
                noButtonPushed = false;
                display = false;
                returnMenu_script.setPause(pausePreviousState);
            }

        }
    }
}
