/*
 * Component with an explicit constructor and empty Start and Update.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

	public GameData(){
	}

	void Start () {
	}

	void Update () {
	}
}
