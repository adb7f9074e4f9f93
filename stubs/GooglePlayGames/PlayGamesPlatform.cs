// Sign-in service stand-in for the Play Games plugin: a plain replacement that keeps each
// leaderboard's best score in memory. Authenticate signs in and answers true unless the host has
// set RefuseSignIn; ReportScore answers true while signed in, false when not (or when the host has
// set RefuseScores).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;

        /// <summary>Host setting: the next sign-ins are refused.</summary>
        public static bool RefuseSignIn;

        /// <summary>Host setting: the next scores are refused.</summary>
        public static bool RefuseScores;

        /// <summary>Each leaderboard's best score.</summary>
        public readonly Dictionary<string, long> leaderboards = new Dictionary<string, long>();

        bool signedIn;

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>Host call: back to a new service, signed out, with no scores.</summary>
        public static void Clear()
        {
            instance = null;
            RefuseSignIn = RefuseScores = false;
        }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = !RefuseSignIn;
            callback(signedIn);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool accepted = signedIn && !RefuseScores;
            if (accepted && (!leaderboards.TryGetValue(board, out long best) || score > best)) leaderboards[board] = score;
            callback(accepted);
        }

        public void ShowLeaderboardUI(string board)
        {
            leaderboards.TryGetValue(board, out long best);
            Console.WriteLine("Leaderboard " + board + ": " + best);
        }

        public void SignOut() { signedIn = false; }
    }
}

namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }

    public class TurnBasedMatch { }
}
