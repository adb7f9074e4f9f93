using UnityEngine;

[ExecuteInEditMode]
public class ScoreDisplay : MonoBehaviour 
{

    public int score;
    public GUIStyle scoreStyle;
    
	// Use this for initialization
	void Start () 
    {
        score = 0;
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    // Affichage du score
    void OnGUI()
    {
    	// Scale the GUI first, so the label rect is in 1280x720 coordinates.
    	GUIAspectRatio.SetAspectRatio();
        GUI.Label(new Rect(120, 15, 352, 90),score.ToString(),scoreStyle);
    }

}
