/*
 * Each time this component is enabled, it submits the saved best score.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class PlayGamesAuthentication : MonoBehaviour {

    public OnlineScoreHandler onlineScoreHandler;

	void OnEnable () {
        onlineScoreHandler.SendScore();        
	}

}
