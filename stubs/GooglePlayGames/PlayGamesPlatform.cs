// Stand-in for the Google Play Games sign-in and achievements plugin: plain working replacement written from the game's calls; not the plugin's code.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, double> progressById = new Dictionary<string, double>();

        PlayGamesPlatform() { }

        internal static void Log(string message)
        {
            if (DebugLogEnabled) Debug.Log("Play Games: " + message);
        }

        /// <summary>Makes this platform the one Social uses.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Log("activated");
            return Instance;
        }

        public PlayGamesLocalUser localUser => user;
        ILocalUser ISocialPlatform.localUser => user;

        public void SignOut()
        {
            user.authenticated = false;
            Log("signed out");
        }

        /// <summary>Records the achievement's progress; only a signed-in user can report.</summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                Log("not signed in, progress for " + achievementID + " not reported");
                callback?.Invoke(false);
                return;
            }
            progressById[achievementID] = progress;
            Log("progress " + progress + " reported for " + achievementID);
            callback?.Invoke(true);
        }

        /// <summary>
        /// This stub only logs the recorded progress, where the plugin opens the achievements
        /// screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            if (progressById.Count == 0)
            {
                Debug.Log("ACHIEVEMENTS: none reported");
                return;
            }
            foreach (KeyValuePair<string, double> entry in progressById)
                Debug.Log("ACHIEVEMENT: " + entry.Key + " " + entry.Value + "%");
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        internal PlayGamesLocalUser() { }

        public bool authenticated { get; internal set; }

        /// <summary>
        /// Sign-in in this stub always succeeds at once and calls back true, unlike the plugin,
        /// whose sign-in goes through Google Play Games and can fail.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            PlayGamesPlatform.Log("signed in");
            callback?.Invoke(true);
        }
    }
}
