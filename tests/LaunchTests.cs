/*
 * Checks the launch controller's first-launch grant. The first launch is expected to count itself,
 * add its starting gold to the gold already saved, and save the special price and the Vungle key.
 * A second launch after a reset that keeps saves is expected to count again but leave the gold
 * unchanged.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : Run
{
    static void Launch()
    {
        var launch = Host.Make("LaunchController").AddComponent<LaunchController>();
        (launch.StartingGold, launch.Special3Cost, launch.VungleDroidId) = (500, 300, "vungle-droid");
        Host.Frame();
    }

    [Fact]
    public void FirstLaunchAddsStartingGoldAndSavesPricesAndKeysTheSecondGrantsNothing()
    {
        // With 40 gold saved beforehand, the expected 540 shows that the 500 starting gold is
        // added to that sum, not written over it.
        PlayerPrefs.SetInt("Gold", 40);
        PlayerPrefs.Save();
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOfTimesPlayed"));
        Assert.Equal(540, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(300, PlayerPrefs.GetInt("Special3Cost"));
        Assert.Equal("vungle-droid", PlayerPrefs.GetString("VungleDroidId"));

        // After the reset the count is expected to go from 1 to 2 while the gold stays at 540, so
        // the grant comes only with the first launch.
        Host.Reset(wipeSaves: false);
        Launch();
        Assert.Equal(2, PlayerPrefs.GetInt("NumberOfTimesPlayed"));
        Assert.Equal(540, PlayerPrefs.GetInt("Gold"));
    }
}
