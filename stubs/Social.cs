// Stand-in for Unity's Social API (not Unity's code) with no Google Play sign-in service behind it: sign-in always answers no.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
        }

        static readonly ILocalUser user = new LocalUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, Action<bool> callback) { callback(user.authenticated); }

        /// <summary>
        /// Only prints here; Unity shows the platform's leaderboard screen.
        /// </summary>
        public static void ShowLeaderboardUI() { StandInLoop.Print("Social: ShowLeaderboardUI()"); }
    }
}
