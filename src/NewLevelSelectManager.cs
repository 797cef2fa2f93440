using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows each level's leaderboard rank and score on that level's label.
/// </summary>
public class NewLevelSelectManager : MonoBehaviour
{
    public static NewLevelSelectManager instance;

    // One label per level, in the order of LeaderboardUserDataManager's ranks and scores.
    public Text[] levelLabels;

    void Awake()
    {
        instance = this;
    }

    public void GetLeaderboardData()
    {
        LeaderboardUserDataManager leaderboard = FindObjectOfType<LeaderboardUserDataManager>();
        for (int i = 0; i < levelLabels.Length; i++)
        {
            levelLabels[i].text = "Rank " + leaderboard.ranks[i] + "  Score " + leaderboard.scores[i];
        }
    }
}
