/*
 * Shows the current level's best score after the translated "Meilleur score" label; the string is
 * built once in Start and drawn by the immediate-mode GUI each frame.
 */
using UnityEngine;

public class GlobalScore : MonoBehaviour {

    private int score;
    private string chaineScore;
	private string[] texts = new string[4];
    public GUIStyle text ;
    public Rect textPos = new Rect(323.2f, 352.8f, 632.5f, -262.1f);

    void Start()
    {
        score = RealmParameters.levelInstance.bestScore;

        texts[0] = Dictionary.GetItem("Meilleur score");
        chaineScore = texts[0] + " : " + score.ToString();
        Debug.Log(chaineScore);
    }

	void OnGUI() {
        GUIAspectRatio.SetAspectRatio();
		GUI.Label(textPos, chaineScore, text);
	}
}
