/*
 * Stores the chosen realm in the static realm ID, then loads the named scene.
 */
using UnityEngine;

public class loadLevel : MonoBehaviour {
	
	public string levelToLoad;
	public int realmID;
	
	public void LoadChosenLevel()
    {
		RealmParameters.currentRealmID = realmID;
		Application.LoadLevel(levelToLoad);
	}
	
	void OnMouseUp(){
		LoadChosenLevel();
	}
}
