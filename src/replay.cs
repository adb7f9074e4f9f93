using UnityEngine;

public class replay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	


	/// <summary>
	/// Clicking this object's collider reloads the game scene from the start.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel("Niveau 1");
	}
}
