/*
 * Builds the level-select screen from saved realm data. For each level button, it lights as many
 * of the three star markers as the level has stars. A level with stars is open and unlocks the
 * next one. A level without stars is open only if the previous level had stars, or if it is the
 * first level and firstLevelAvailable is set. LoadLevel saves the level number in PlayerPrefs and
 * switches scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public GameObject[] levels;
    public RealmParametersObject realmParameters;
    public bool firstLevelAvailable;

    bool previousUnlocksCurrent;
	
	void Awake ()
    {
        realmParameters = RealmParameters.realmInstance;
        previousUnlocksCurrent = firstLevelAvailable;

        // Buttons and realmParameters.levels are matched by index, so the realm data needs at
        // least as many entries as there are buttons.
        for (int i = 0; i < levels.Length; i++)
        {
            int starsCount = realmParameters.levels[i].starsCount;

            SwitchActiveGO starsGauge = levels[i].transform.FindChild("Stars").gameObject.GetComponent<SwitchActiveGO>();
            int j = 0;
            for(j = 0; j < starsCount; j++)
            {
                starsGauge.Activate(true, j);
            }
            // j carries on from starsCount, so the remaining markers up to three are turned off.
            // With 2 stars, markers 0 and 1 are on and marker 2 is off.
            for(; j < 3; j++)
            {
                starsGauge.Activate(false, j);
            }

            SwitchActiveGO comp = levels[i].GetComponent<SwitchActiveGO>();
            Animator animComp = levels[i].GetComponent<Animator>();
            Button buttonComp = levels[i].GetComponent<Button>();

            bool locksLevel = false;
            if (starsCount == 0)
            {
                if (!previousUnlocksCurrent)
                {
                    locksLevel = true;
                }
                else
                {
                    previousUnlocksCurrent = false;
                }
            }
            else
            {
                previousUnlocksCurrent = true;
            }

            if (locksLevel)
            {
                comp.Activate(false);
                animComp.enabled = false;
                buttonComp.interactable = false;
            }
            else
            {
                comp.Activate(true);
                animComp.enabled = true;
                buttonComp.interactable = true;
            }
        }
	}

    public void DrawLevelStars()
    {
    }

    public void LoadLevel(int levelNumber)
    {
        PlayerPrefs.SetInt("Level To Play", levelNumber);
        Application.LoadLevel("Niveau Transition");
    }
}
