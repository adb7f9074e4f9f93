using UnityEngine;

public class returnMenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clicking this object's collider returns to the title screen scene.
	/// </summary>
	void OnMouseDown()
    {
		Application.LoadLevel("TitleScreen");
	}
}
