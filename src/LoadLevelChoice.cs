/*
 * Loads a scene by name, sending the player to a helper scene instead of the level until the realm
 * or the level has been played.
 */
using UnityEngine;

public class LoadLevelChoice : MonoBehaviour
{
    public string level;
    public string sortingHelper;
    public string displacementHelper;

    public void ChooseLevelToLoad()
    {
        // Without a sortingHelper, the realm's played flag picks level or displacementHelper;
        // otherwise the level's played flag picks level or sortingHelper.
        if (string.IsNullOrEmpty(sortingHelper))
        {
            if (RealmParameters.realmInstance.alreadyPlayedRealm)
            {
                Application.LoadLevel(level);
            }
            else
            {
                Application.LoadLevel(displacementHelper);
            }
        }
        else
        {
            if (RealmParameters.levelInstance.alreadyPlayedLevel)
            {
                Application.LoadLevel(level);
            }
            else
            {
                Application.LoadLevel(sortingHelper);
            }
        }
    }

}
