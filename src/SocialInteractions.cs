/*
 * Shows a status message and opens the Google Play Games leaderboard UI when a button action runs;
 * the inspector fields hold button IDs and test values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class SocialInteractions : MonoBehaviour {
	public Text status;

	public int scoreBtnId = 0;
	[Range(500,5000)]
	public int score = 1000;
	public int achievementBtnId = 1;
	[Range(0,100)]
	public int achievement = 100;
	public int allLeaderboardsBtnId = 2;
	public int oneLeaderboardBtnId = 3;
	public int allAchievementsBtnId = 4;


	void Start () 
	{
		status.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Social.Active must already be a PlayGamesPlatform, or the cast throws.
	/// </summary>
	public void ButtonPressedAction(int buttonId)
	{
		status.gameObject.SetActive(true);
		status.text = "Displaying Table";

		((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
	}
}
