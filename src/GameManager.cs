/*
 * Loads the scene named by titleScene whenever the level-exit event is raised.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public string titleScene;

	// Use this for initialization
	void Start ()
    {
        GameEvents.OnLevelExit += GoToTitleScreen;
	}

    void GoToTitleScreen()
    {
        Application.LoadLevel(titleScene);
    }

}
