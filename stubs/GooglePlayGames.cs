// Stand-in for the Google Play Games leaderboard service: plain, it holds the signed-in player's best score per
// leaderboard (reported as the game would) and answers LoadScores at the next frame with the player's entry.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; internal set; } = new PlayGamesPlatform();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.TryGetValue(board, out long old) || score > old)
                best[board] = score;
            callback?.Invoke(true);
        }

        // The only player on a board ranks 1; a board with no score answers rank 0 and "0".
        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback) => Host.Answer(() =>
            {
                bool has = best.TryGetValue(leaderboardId, out long score);
                callback(new LeaderboardScoreData { PlayerScore = new Score { rank = has ? 1 : 0, formattedValue = score.ToString() } });
            });

        public void SignOut() => Social.localUser = new LocalUser();

        sealed class Score : IScore
        {
            public int rank { get; set; }
            public string formattedValue { get; set; }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { TopScores, PlayerCentered }
    public enum LeaderboardCollection { Public, Social }
    public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

    public sealed class LeaderboardScoreData
    {
        public IScore PlayerScore { get; internal set; }
    }
}
