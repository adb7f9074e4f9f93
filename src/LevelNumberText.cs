/*
 * Writes "Niveau " plus the saved "Level To Play" number, 0 if unset, into every listed Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNumberText : MonoBehaviour {

	public Text[] levelNumberTexts;

	void Start () {
		string databaseStocked = "Niveau " + PlayerPrefs.GetInt ("Level To Play").ToString();
		for(int i=0 ; i < levelNumberTexts.Length ; i++){
			levelNumberTexts[i].text = databaseStocked;
		}
	}
}
