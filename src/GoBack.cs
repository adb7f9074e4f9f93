/*
 * Pressing Escape loads the scene whose name is in previousLevel.
 */
using UnityEngine;

public class GoBack : MonoBehaviour {

	public string previousLevel = string.Empty;

	// Use this for initialization
	void Start () {
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(previousLevel);
		}
	}
}
