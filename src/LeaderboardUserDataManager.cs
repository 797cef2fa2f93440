/*
 * Signs the local user in through the Social API on Awake, then requests the player's all-time
 * entry on each of six leaderboards and writes the rank and formatted score into the public ranks
 * and scores arrays at that board's index. Once the requests are sent, it has
 * NewLevelSelectManager read the leaderboard data at once, then again every timeToRefresh seconds
 * without end. The loads answer through callbacks, so the first read may run before any slot is
 * filled, and later reads pick the values up.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class LeaderboardUserDataManager : MonoBehaviour
{
    IScore playerScore;

    [SerializeField]
    float timeToRefresh;

    /// <summary>
    /// ranks, scores and leaderboardIds share indices, and getData loops over ranks.Length, so
    /// leaderboardIds needs at least as many entries.
    /// </summary>
    public string[] ranks = new string[6];

    public string[] scores = new string[6];

    [SerializeField]
    string[] leaderboardIds = new string[6];

    void Awake()
    {
        leaderboardIds[0] = "LEADERBOARD_ID_LEVEL_1";//Level1
        leaderboardIds[1] = "LEADERBOARD_ID_LEVEL_2";//Level2
        leaderboardIds[2] = "LEADERBOARD_ID_LEVEL_3";//Level3
        leaderboardIds[3] = "LEADERBOARD_ID_LEVEL_4";//Level4
        leaderboardIds[4] = "LEADERBOARD_ID_LEVEL_5";//Level5
        leaderboardIds[5] = "LEADERBOARD_ID_LEVEL_6";//Level6
        LogIn();
    }

    public void LogIn()
    {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                // On failure nothing is loaded and the refresh loop never starts.
                if (success)
                {
                    getData();
                }
            });
        }
        else
        {
            getData();
        }
    }

    private void Logout()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }

    public void LoadScores(string leaderboardID, int index, LeaderboardTimeSpan timeSpan = LeaderboardTimeSpan.AllTime)
    {
        if (PlayGamesPlatform.Instance == null)
        {
            return;
        }
        // Requests the top 25 public scores, but only the player's own entry is read from the
        // result.
        PlayGamesPlatform.Instance.LoadScores(leaderboardID, LeaderboardStart.TopScores, 25, LeaderboardCollection.Public, timeSpan, (data) =>
        {
            playerScore = data.PlayerScore;
            // A player with no score on this board, or a failed load, has no entry; the slot keeps its text.
            if (playerScore == null)
            {
                return;
            }
            ranks[index] = playerScore.rank.ToString();
            scores[index] = playerScore.formattedValue;

        });
    }

    void getData()
    {
        for (int i = 0; i < ranks.Length; i++)
        {
            LoadScores(leaderboardIds[i], i, LeaderboardTimeSpan.AllTime);
        }
        NewLevelSelectManager.instance.GetLeaderboardData();
        StartCoroutine("GetLbData");
    }

    IEnumerator GetLbData()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeToRefresh);
            NewLevelSelectManager.instance.GetLeaderboardData();
        }
    }
}
