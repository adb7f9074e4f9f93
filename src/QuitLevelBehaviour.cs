/*
 * Keeps the leave-level prompt hidden from Awake, toggles it with Escape and closes it when GUI
 * button 10 is pressed.
 */
using UnityEngine;

public class QuitLevelBehaviour : MonoBehaviour {

    public GameObject PromptBox;

	void Awake () {
		// Hiding in Awake makes the prompt inactive before any Start method runs.
		PromptBox.SetActive(false);
	}

    void Start ()
    {
        GUIElementGenerator.OnButtonPressed += PromptBoxBehaviour;
    }

	void Update ()
    {
		if(Input.GetKeyDown(KeyCode.Escape))
        {
			if(!PromptBox.activeSelf)
            {
				PromptBox.SetActive(true);
            }
			else
            {
				PromptBox.SetActive(false);
            }
		}
		
	}

	void OnDestroy ()
    {
		GUIElementGenerator.OnButtonPressed -= PromptBoxBehaviour;
	}

	public void PromptBoxBehaviour(int id) {
		if (id == 10) {
			PromptBox.SetActive (false);
		}
	}
}
