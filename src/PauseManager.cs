using UnityEngine;

/// <summary>
/// Holds no pause logic.
/// </summary>
public class PauseManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
