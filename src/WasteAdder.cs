/*
 * Adds one more waste type to the generator each time GameEvents.OnComboPhase fires, walking
 * wastesToAdd in order and showing a popup with that waste, its trash and its comments. comments
 * and commentslong are read at the same index, so they must line up with wastesToAdd.
 */
using UnityEngine;
using UnityEngine.UI;

public class WasteAdder : MonoBehaviour {

	public static bool wasteAddedPopupOn = false;

	public WasteGenerator generator;
	public GameObject wasteAddedPopup;
	public SpriteRenderer trashPlaceholder;
	public SpriteRenderer wastePlaceholder;
	public GameObject [] wastesToAdd;
	public Sprite[] trashSprites;
	private int wastesAdded = 0;
	public Text commentText;
	public string[] comments;
	public Text commentLongText;
	public string[] commentslong;

    public Button hyperlinkButton = null;
    public string[] hyperlinks = null;
    private string currentLink = null;

	void Start () {
		GameEvents.OnComboPhase += AddNewWaste;
	}

	void AddNewWaste() {
		if(wastesAdded < wastesToAdd.Length){
			if(wastesToAdd[wastesAdded] != null){
				generator.AddWasteToList(wastesToAdd[wastesAdded]);
				commentText.text = comments[wastesAdded];
                commentLongText.text = commentslong[wastesAdded];

                hyperlinkButton.gameObject.SetActive(false);

				wastePlaceholder.sprite = wastesToAdd[wastesAdded].GetComponent<SpriteRenderer>().sprite;
				// trashIndex counts from 1, so 1 selects trashSprites[0].
				trashPlaceholder.sprite= trashSprites[wastesToAdd[wastesAdded].GetComponent<WasteInfos>().trashIndex-1];
				WasteAddedPopupToggle (true);
			}
			// The counter advances even for a null entry, skipping it without a popup; past the
			// last entry further events do nothing.
			wastesAdded++;
		}
	}

	public void WasteAddedPopupToggle(bool state){
		wasteAddedPopup.SetActive (state);
		wasteAddedPopupOn = state;
		// Opening the popup pauses the level through the pause event and closing it resumes; the
		// static flag exposes that state.
		GameEvents.ExecuteOnLevelPauseOrResume (state);
	}

    public void GoToHyperlink()
    {
        Application.OpenURL(currentLink);
    }
}
