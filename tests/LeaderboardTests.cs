/*
 * Tests sign-in and score sending on PlayGamesPlatform, which is cleared before and after each
 * test. The constructor builds the score handler with its two error objects under it and activates
 * it. It leaves the leaderboard panel inactive so each test decides when it opens, and stores a
 * best score of 4200. One test signs in by opening the panel, sends and shows scores, signs out
 * and checks the status text. The other checks that each error object shows for two seconds.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The online leaderboard on the Play Games stand-in.</summary>
public class LeaderboardTests : EngineTest
{
    /// <summary>
    /// The key under which PlayGamesPlatform.Instance.leaderboards holds the score the handler
    /// reports.
    /// </summary>
    const string Board = "LEADERBOARD_ID_PLACEHOLDER";
    readonly OnlineScoreHandler handler;
    readonly GameObject panel;

    public LeaderboardTests()
    {
        // PlayGamesPlatform keeps static state, so it is cleared here and again in Dispose.
        PlayGamesPlatform.Clear();
        GameObject online = Inactive("Online");
        handler = online.AddComponent<OnlineScoreHandler>();
        handler.authErrorMessage = Inactive("Sign-in Error", online);
        handler.scoreErrorMessage = Inactive("Score Error", online);
        online.SetActive(true);
        panel = Inactive("Leaderboard Panel");
        panel.AddComponent<PlayGamesAuthentication>().onlineScoreHandler = handler;
        PlayerPrefs.SetInt("BestScore", 4200);
    }

    public override void Dispose()
    {
        PlayGamesPlatform.Clear();
        base.Dispose();
    }

    [Fact]
    public void OpeningThePanelSignsInAndSendsTheBestScore()
    {
        panel.SetActive(true);
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(4200, PlayGamesPlatform.Instance.leaderboards[Board]);

        // Sign-in is refused only after the user is already authenticated, and the new best score
        // of 5000 still replaces 4200.
        PlayGamesPlatform.RefuseSignIn = true;
        PlayerPrefs.SetInt("BestScore", 5000);
        handler.SendScore();
        Assert.Equal(5000, PlayGamesPlatform.Instance.leaderboards[Board]);
        handler.DisplayScores();
        handler.SignOut();
        Assert.False(Social.localUser.authenticated);

        GameObject status = new GameObject("Status");
        SocialInteractions social = Inactive("Social").AddComponent<SocialInteractions>();
        social.status = status.AddComponent<Text>();
        social.gameObject.SetActive(true);
        Host.Frame();
        // The status text stays hidden until a button is pressed.
        Assert.False(status.activeSelf);
        social.ButtonPressedAction(social.oneLeaderboardBtnId);
        Assert.True(status.activeSelf);
        Assert.Equal("Displaying Table", social.status.text);
    }

    [Fact]
    public void ARefusedSignInOrScoreShowsItsErrorForTwoSeconds()
    {
        PlayGamesPlatform.RefuseSignIn = true;
        handler.SendScore();
        Assert.True(handler.authErrorMessage.activeSelf);
        Assert.False(PlayGamesPlatform.Instance.leaderboards.ContainsKey(Board));
        // At 1.9 s the sign-in error still shows, and after a further 0.2 s it is hidden.
        Host.Run(1.9f);
        Assert.True(handler.authErrorMessage.activeSelf);
        Host.Run(0.2f);
        Assert.False(handler.authErrorMessage.activeSelf);

        PlayGamesPlatform.RefuseSignIn = false;
        PlayGamesPlatform.RefuseScores = true;
        handler.SendScore();
        // Once sign-in succeeds, only the score error is shown.
        Assert.False(handler.authErrorMessage.activeSelf);
        Assert.True(handler.scoreErrorMessage.activeSelf);
        Host.Run(2.1f);
        Assert.False(handler.scoreErrorMessage.activeSelf);
    }
}
