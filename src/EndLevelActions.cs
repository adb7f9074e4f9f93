/*
 * Records a finished level into the realm and level parameter objects exposed by RealmParameters.
 * RegisterScore loads those objects into fields, marks both as played, then either turns mistakes
 * into a star rating or keeps the higher best score. MarkAsPlayed and UpdateStarsCount read those
 * fields, so RegisterScore must run first.
 */
using UnityEngine;

public class EndLevelActions : MonoBehaviour {
	public RatingWithStars _ratingWithStars;
	public EndLevelHelp _endLevelHelp;
    private RealmParametersObject realmParameters;
    private RealmParametersObject.Parameters levelParameters;

    [HideInInspector]
	public int starsCount;
	
	// Ajout du nouveau score au highScore si besoin
	// Mise a jour du nombre d'étoiles si besoin
	public void RegisterScore() {
        realmParameters = RealmParameters.realmInstance;
        levelParameters = RealmParameters.levelInstance;

		MarkAsPlayed ();

        int currentLevelScore = PlayerPrefs.GetInt("Score");
        if (_ratingWithStars != null)
        {
            // Stars are three minus the mistakes clamped to 0..3: one mistake gives 2, five give
            // 0.
            starsCount = 3;
            starsCount -= Mathf.Clamp(_ratingWithStars.mistakesMade, 0, 3);

            if (starsCount < 3)
            {
                // When the help panel opens, the method returns before the rating is shown or
                // stored.
                if (_endLevelHelp.ShowEndHelp())
                {
                    return;
                }
            }

            UpdateStarsCount(starsCount);
        }
        else if (currentLevelScore > levelParameters.bestScore)
        {
            levelParameters.bestScore = currentLevelScore;
        }
	}

	public void MarkAsPlayed() {
        if (!levelParameters.alreadyPlayedLevel)
        {
            levelParameters.alreadyPlayedLevel = true;
        }
        if (!realmParameters.alreadyPlayedRealm)
        {
            realmParameters.alreadyPlayedRealm = true;

        }
	}
	
	public void UpdateStarsCount(int starsCount)
	{
		_ratingWithStars.ShowRating(starsCount);
        int levelStarsCount = levelParameters.starsCount;
        // The stored star count only rises; a worse run leaves it as it was.
        if (starsCount > levelStarsCount)
        {
            levelParameters.starsCount = starsCount;
        }
	}
}
