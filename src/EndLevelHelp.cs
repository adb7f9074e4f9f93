/*
 * Collects each distinct waste reported by GameEvents.OnMemorizeWrongSort and, at most once, shows
 * a help panel in place of the end menu with those wastes stacked above the trash they belong in.
 * The sprite and trash lists are filled in parallel, so entry w of each describes the same waste.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndLevelHelp : MonoBehaviour {

	public GameObject endHelpPanel;

	public GameObject endMenuPanel;

	public GameObject missedWastePrefab;

	public GameObject[] trashes;

	List<Sprite> wrongWastesSprites;

	List<int> wrongWastesTrashes;

	List<string> currentTestedNames;

	bool alreadyActivated;

	void Start () {
		alreadyActivated = false;
		wrongWastesSprites = new List<Sprite>();
		wrongWastesTrashes = new List<int>();
		currentTestedNames = new List<string>();
		GameEvents.OnMemorizeWrongSort += OnMemorizeWrongSort;
	}

	void OnMemorizeWrongSort(GameObject waste){
		if (!currentTestedNames.Contains(waste.name)){
			currentTestedNames.Add(waste.name);
			wrongWastesSprites.Add(waste.GetComponent<SpriteRenderer>().sprite);
			// trashIndex is stored minus one so it matches positions in trashes, e.g. 1 becomes 0.
			wrongWastesTrashes.Add(waste.GetComponent<WasteInfos>().trashIndex - 1);
		}
	}

	public bool ShowEndHelp (){
		if(!alreadyActivated){
			// With no wrong sort recorded the help is not shown and the caller goes on with its
			// normal end.
			if(currentTestedNames.Count > 0){
				endMenuPanel.SetActive(false);
				endHelpPanel.SetActive(true);
				CreateExempleWastes();
				alreadyActivated = true;
				return true;
			}
			return false;
		}
		return false;
	}

	void CreateExempleWastes () {
		for(int i = 0; i < 3; i++){
			float j = 0;
			for(int w = 0; w < wrongWastesTrashes.Count; w++){
				if(i == wrongWastesTrashes[w]){
					// Each further waste for the same trash sits two units higher, at 3, 5 and 7
					// above it; only trash indices 0 to 2 are drawn.
					GameObject createdWaste = Instantiate(missedWastePrefab, trashes[i].transform.position + (Vector3.up * (3 + j*2)), Quaternion.identity) as GameObject;
					createdWaste.transform.parent = trashes[i].transform;
					createdWaste.GetComponent<SpriteRenderer>().sprite = wrongWastesSprites[w];
					j++;
				}
			}
		}
	}

	public void ResumeEnd(){
		endMenuPanel.SetActive(true);
		endHelpPanel.SetActive(false);
	}
}
