/*
 * Fills the linked LoadLevelChoice in Start; its non-empty sortingHelper makes the choice depend
 * on the level's played flag.
 */
using UnityEngine;

public class LoadLevelChoiceManager : MonoBehaviour
{
    public LoadLevelChoice _loadLevelChoice;

    void Start()
    {
        _loadLevelChoice.level = "Niveau " + PlayerPrefs.GetInt("Level To Play").ToString();
        _loadLevelChoice.sortingHelper = "TitleScreen 1.3";
        _loadLevelChoice.displacementHelper = "Levels";
    }
}
