using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class OnlineScoreHandler : MonoBehaviour {

	public GameObject authErrorMessage;
	public GameObject scoreErrorMessage;

	public void Authenticate(){
		
		//If it's first time using Play Games Service
		if(Social.Active != PlayGamesPlatform.Instance){
			// Activate makes Play Games the Social.Active platform. Later calls skip it.
			PlayGamesPlatform.Activate();
		}

        //If user is already authenticated, we stop
		if(Social.localUser.authenticated){
			return;
		}

        //Else we authenticate user
		Social.localUser.Authenticate((bool success)=>{
			if(success){
			}else{
				StartCoroutine(DisplayInfos(authErrorMessage));
			}
		});
	}

	public void Authenticate(Action toDoAfterBeingAuthenticated){

		//If it's first time using Play Games Service
		if(Social.Active != PlayGamesPlatform.Instance){
			PlayGamesPlatform.Activate();
		}

		//If user is already authenticated, we stop
		if(Social.localUser.authenticated){
			// When already signed in, the callback runs at once without a sign-in prompt.
			toDoAfterBeingAuthenticated();
			return;
		}

		//Else we authenticate user
		Social.localUser.Authenticate((bool success)=>{
			// The callback runs only on success. On failure the error message shows instead.
			if(success){
				toDoAfterBeingAuthenticated();
			}else{
				StartCoroutine(DisplayInfos(authErrorMessage));
			}
		});
	}

	public void SendScore(){
		// Sends the locally stored best score. A missing key reports 0.
		int score = PlayerPrefs.GetInt("BestScore");

		Authenticate(()=>
        {
			Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", (bool success)=>{
				if(success){
				}else{
					StartCoroutine(DisplayInfos(scoreErrorMessage));
				}
			});
		});
	}

	public void DisplayScores(){
		// The cast to PlayGamesPlatform holds because Authenticate activates Play Games first.
		Authenticate(()=>{
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
		});
	}

	public void SignOut(){
		if(!Social.localUser.authenticated){
			return;
		}
		((PlayGamesPlatform)Social.Active).SignOut();
	}

	/// <summary>
	/// Waits 2 seconds of scaled time, so while timeScale is 0 the message stays up.
	/// </summary>
	IEnumerator DisplayInfos(GameObject obj){
		obj.SetActive(true);
		yield return new WaitForSeconds(2);
		obj.SetActive(false);
	}
}
