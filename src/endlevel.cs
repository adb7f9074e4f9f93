/*
 * Reads the last score and best score from PlayerPrefs at start, saves the score as the new
 * BestScore if higher, then calls EndLevelActions.RegisterScore. OnGUI writes both scores with
 * their translated labels into the UI Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class endlevel : MonoBehaviour {

	public EndLevelActions _endLevelActions;

	private int score ;
    private int bestScore;
	private string[] texts = new string[4];
	public GUIStyle text ;
	public GUIStyle roadText ;
    public Text yourScoreText ;
    public Text yourScoreCount ;
    public Text bestScoreText ;
    public Text bestScoreCount ;

	void Start () {
		score = PlayerPrefs.GetInt ("Score");
        bestScore = PlayerPrefs.GetInt("BestScore");

        texts[0] = Dictionary.GetItem("Meilleur score");
        texts[1] = Dictionary.GetItem("Ton score");
        texts[2] = Dictionary.GetItem("Nouveau record !!!\nBien joué !");
        texts[3] = Dictionary.GetItem("Tu n'as pas battu le record !!\nEssaye encore !");

        if (score > bestScore)
        {
            PlayerPrefs.SetInt("BestScore", score);
            bestScore = score;
        }
        _endLevelActions.RegisterScore();
	}

    void OnGUI()
    {
        GUIAspectRatio.SetAspectRatio();
        yourScoreText.text = texts[1];
        yourScoreCount.text = ScoreToString(score);
        bestScoreText.text = texts[0];
        bestScoreCount.text = ScoreToString(bestScore);
    }

	string ScoreToString(int scoreToParse) {
		string chaine;
		chaine = scoreToParse.ToString ();
		int i = 1;
		int j = chaine.Length-1;
		while( j >= 0) {
			// Walks from the right while i counts digits; a space goes before every third one
			// except the first, so 1234567 becomes 1 234 567. Inserting at j leaves the characters
			// still to visit, left of j, in place.
			if(i%3==0 && j > 0) {
				chaine = chaine.Insert(j," ");
			}
			j--;
			i++;
		}
		return chaine;
	}
}
