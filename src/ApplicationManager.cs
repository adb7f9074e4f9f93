/*
 * Runs a two-step exit on Escape. The first press shows the quit menu, and a second press while it
 * is still shown quits the application. The menu starts hidden, and HideQuitMenu closes it again.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
    public GameObject quitMenu;

    // Use this for initialization
    void Start ()
    {
        quitMenu.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (quitMenu.activeSelf)
            {
                QuitApplication();
            }
            else
            {
                quitMenu.SetActive(true);
            }
        }
	}

    public void QuitApplication()
    {
        Application.Quit();
    }

    public void HideQuitMenu()
    {
        quitMenu.SetActive(false);
    }
}
