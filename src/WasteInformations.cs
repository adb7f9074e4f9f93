/*
 * Shows the player the wastes newly added in the level about to be played, one per screen, before
 * the level starts. Start works out how many wastes the current level has beyond the previous one
 * and where they sit in the lists. Each NextWasteInfos call fills the texts and sprites for one
 * waste and switches to the level button on the last one.
 */
using UnityEngine;
using UnityEngine.UI;

public class WasteInformations : MonoBehaviour {
	
	private RealmParametersObject realmParameters;

	public SpriteRenderer trashPlaceholder;
	public SpriteRenderer wastePlaceholder;
	
	public GameObject normalScreen;
	public GameObject wasteAddedPopup;
	public GameObject ToLevelButton;
	public GameObject ToNextWasteButton;
	
	public GameObject[] wastesToAdd;
	public Sprite[] trashSprites;
	
	public Text commentText;
	public string[] comments;

	public Text commentLongText;
	public string[] commentslong;

	public Button hyperlinkButton;
	public string[] hyperlinks;

	
	private string currentLink;

	private int numberToAdd;
	private int listOffset;

	// Use this for initialization
	void Start () {
		realmParameters = RealmParameters.realmInstance;

		int levelID = PlayerPrefs.GetInt("Level To Play");	//levelID = 1, 2, 3, 4... Not 0, 1, 2, or 3
		
		if(levelID == 1)
		{
			numberToAdd = realmParameters.levels[levelID-1].wastes.Length;
		}
		else if(realmParameters.levels[levelID-1].wastes.Length > realmParameters.levels[levelID-2].wastes.Length) //if there are more wastes in the actual level than in the former
		{
			numberToAdd = realmParameters.levels[levelID-1].wastes.Length - realmParameters.levels[levelID-2].wastes.Length; //number of wastes to add
		}
		else
		{
			// With no new waste, the info screens are skipped and the level scene loads directly.
			Application.LoadLevel("Niveau 1");
			return;
		}
		normalScreen.SetActive(true);

		listOffset = realmParameters.levels[levelID-1].wastes.Length - 1;
		
		NextWasteInfos();
	}

	public void NextWasteInfos(){

		// Example: a level with 5 wastes after one with 3 gives numberToAdd 2 and listOffset 4, so
		// successive calls show indices 3 then 4.
		int wasteID = listOffset - (numberToAdd - 1);

		commentText.text = comments[wasteID];
		commentLongText.text = commentslong[wasteID];

		hyperlinkButton.gameObject.SetActive(false);

		wastePlaceholder.sprite = wastesToAdd[wasteID].GetComponent<SpriteRenderer>().sprite;
		trashPlaceholder.sprite = trashSprites[wastesToAdd[wasteID].GetComponent<WasteInfos>().trashIndex-1];

		if(numberToAdd - 1 > 0){
			numberToAdd--;
			ToNextWasteButton.SetActive(true);
			ToLevelButton.SetActive(false);
		}
		else{
			ToNextWasteButton.SetActive(false);
			ToLevelButton.SetActive(true);
		}
	}

	public void GoToHyperlink(){

		Application.OpenURL(currentLink);
	}
}
