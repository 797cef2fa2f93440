/*
 * Checks level buttons and leaderboard labels. A button is expected to draw its level name and,
 * when clicked, to load a level chosen by the saved UnityPro flag and its LevelToLoad. The
 * leaderboard manager, once its object is active, is expected to sign in and then fill the labels
 * with Play Games ranks and scores only when its refresh time is reached.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : Run
{
    /// <summary>
    /// With UnityPro 0 and no LevelToLoad, "Level1", the button object's own name, is expected;
    /// with UnityPro 1, LevelToLoad "Level3" is expected.
    /// </summary>
    [Theory]
    [InlineData(0, "", "Level1")]
    [InlineData(1, "Level3", "Level3")]
    public void AClickLoadsTheLevelDirectlyOrThroughTheLoadingObject(int unityPro, string levelToLoad, string loaded)
    {
        PlayerPrefs.SetInt("UnityPro", unityPro);
        // The stub's Camera.main looks up the MainCamera tag, so without this tag it would be
        // null.
        Host.Make("Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Host.Make("LoadingObject").AddComponent<LevelLoader>();
        var button = Host.Make("Level1").AddComponent<LevelButton>();
        (button.LevelToLoad, button.LevelStyle) = (levelToLoad, new GUIStyle());
        Host.Frame();
        Assert.Contains(Host.Drawn, d => d.what == loaded);
        // The click arrives as the OnMouseDown message; loadedLevelName holds the name from the
        // last LoadLevel call.
        button.SendMessage("OnMouseDown");
        Assert.Equal(loaded, Application.loadedLevelName);
    }

    [Fact]
    public void LabelsShowTheReportedRanksAndScoresAtEachRefresh()
    {
        PlayGamesPlatform.Instance.ReportScore(1200, "LEADERBOARD_ID_LEVEL_1", null);
        var boards = Host.Make("Leaderboards");
        var labels = Enumerable.Range(0, 6).Select(i => Host.Make("Label" + i, boards).AddComponent<Text>()).ToArray();
        boards.AddComponent<NewLevelSelectManager>().levelLabels = labels;
        // In the stub, AddComponent on an inactive object wakes nothing, so the manager's refresh
        // time of 2 is already set when SetActive wakes it.
        boards.SetActive(false);
        Host.Set(boards.AddComponent<LeaderboardUserDataManager>(), "timeToRefresh", 2f);
        boards.SetActive(true);
        Assert.True(Social.localUser.authenticated);
        PlayGamesPlatform.Instance.ReportScore(500, "LEADERBOARD_ID_LEVEL_3", null);
        // After three frames of 0.5 (1.5 in all, short of 2), the first label is expected to be
        // still blank; one more half step reaches 2. The labels then read level 1's 1200, 0 for
        // level 2 with no score, and level 3's 500 reported after activation.
        Host.Frames(3, 0.5f);
        Assert.Equal("Rank   Score ", labels[0].text);
        Host.Frame(0.5f);
        Assert.Equal(new[] { "Rank 1  Score 1200", "Rank 0  Score 0", "Rank 1  Score 500" }, labels.Take(3).Select(l => l.text));
    }
}
