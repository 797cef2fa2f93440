/*
 * Checks the ad setup through the test host. A first launch with the launch controller and ad
 * settings is expected to initialise Chartboost, Vungle and Tapjoy with the given keys but ask for
 * no video or PlayHaven content. A second launch, made after a reset that keeps saves, is expected
 * to ask for both PlayHaven requests and the rewarded video, and Escape then quits.
 * AdmobAdNetwork.PlayAd is checked for both ad kinds and for a placement with no zone.
 */
using UnityEngine;
using Xunit;

public class AdTests : Run
{
    /// <summary>
    /// Builds a launch controller with fixed Android keys, the ad settings with a launch threshold
    /// of 2 and every ad kind switched on, and two PlayHaven requesters, then runs one frame.
    /// </summary>
    static void Launch()
    {
        var launch = Host.Make("LaunchController").AddComponent<LaunchController>();
        (launch.ChartDroidId, launch.VungleDroidId, launch.TapDroidAppId, launch.TapDroidAppSecret) = ("cb", "vg", "tj", "tj-secret");
        var ads = Host.Make("Ads").AddComponent<AdInitializations>();
        (ads.NumGameLaunchesBeforeAdsShown, ads.ShowInterstitial, ads.ShowMoreGames, ads.ShowVungleVideo) = (2, true, true, true);
        Host.Make("FreeGameObject").AddComponent<PlayHavenContentRequester>();
        Host.Make("MoreGameObject").AddComponent<PlayHavenContentRequester>();
        Host.Frame();
    }

    [Fact]
    public void AdsAreAskedForFromTheThresholdLaunchWithTheSavedKeysAndEscapeQuits()
    {
        Launch();
        Assert.Contains("Chartboost.init(cb, , , , True)", Services.Asked);
        Assert.Contains("Vungle.init(vg, )", Services.Asked);
        Assert.Contains("TapjoyAndroid.init(tj, tj-secret)", Services.Asked);
        Assert.DoesNotContain("Vungle.displayIncentivizedAdvert(True, user)", Services.Asked);
        // On the first launch the video and PlayHaven requests are expected to be absent, since
        // the threshold of 2 launches is not yet met.
        Assert.DoesNotContain("PlayHaven.RequestPlayHavenContent(FreeGameObject)", Services.Asked);

        // The saves are kept through the reset, so the second Launch builds on the first one's
        // saved state; per the asserts, only this launch reaches the threshold.
        Host.Reset(wipeSaves: false);
        Launch();
        Assert.Contains("PlayHaven.RequestPlayHavenContent(FreeGameObject)", Services.Asked);
        Assert.Contains("PlayHaven.RequestPlayHavenContent(MoreGameObject)", Services.Asked);
        Assert.Contains("Vungle.displayIncentivizedAdvert(True, user)", Services.Asked);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.Quit);
    }

    [Fact]
    public void PlayAdShowsTheInterstitialOrTheRewardedAd()
    {
        Host.StartGame(typeof(AdmobAdNetwork).Assembly);
        // The second argument picks the ad kind: false is expected to show the interstitial unit,
        // true the rewarded video unit, and both calls to return true.
        Assert.True(AdmobAdNetwork.PlayAd("Ad5Death", false));
        Assert.Contains("InterstitialAd.Show(interstitial-ad-unit)", Services.Asked);
        Assert.True(AdmobAdNetwork.PlayAd("Ad5Death", true));
        Assert.Contains("RewardBasedVideoAd.Show(rewarded-ad-unit)", Services.Asked);
    }

    [Fact]
    public void APlacementWithoutAZoneLogsAnErrorAndPlaysNothing()
    {
        Host.StartGame(typeof(AdmobAdNetwork).Assembly);
        // AdmobSettings.Instance is static and outlives this test, so the zone table is saved here
        // and put back in finally even when an assert fails.
        string[] zones = AdmobSettings.Instance.zoneID;
        // One empty slot leaves no zone for "Ad5Death", so PlayAd is expected to return false, log
        // the unknown-placement error and show nothing.
        AdmobSettings.Instance.zoneID = new string[1];
        try
        {
            Assert.False(AdmobAdNetwork.PlayAd("Ad5Death", false));
            Assert.Contains(Host.Log, line => line.StartsWith("Error: Unknown ad placement \"Ad5Death\""));
            Assert.DoesNotContain("InterstitialAd.Show(interstitial-ad-unit)", Services.Asked);
        }
        finally
        {
            AdmobSettings.Instance.zoneID = zones;
        }
    }
}
