using UnityEngine;
using GoogleMobileAds.Api;

public static class AdmobAdNetwork
{
    /// <summary>
    /// Cached once in Initialize and later read for the rewarded ad unit ID whenever the rewarded
    /// ad is reloaded.
    /// </summary>
    private static AdmobSettings settings;
    private static InterstitialAd interstitial;
    private static RewardBasedVideoAd rewarded;
    private static AdRequest requestInterstitial;
    private static AdRequest requestRewarded;

    /// <summary>
    /// Unity calls this once when the game loads, so both ads begin loading before any PlayAd call,
    /// and the play methods rely on these fields being set by then.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    private static void Initialize()
    {
        settings = AdmobSettings.Instance;

        interstitial = new InterstitialAd(settings.interstitialAd);
        requestInterstitial = new AdRequest.Builder().Build();
        interstitial.LoadAd(requestInterstitial);
        rewarded = RewardBasedVideoAd.Instance;
        requestRewarded = new AdRequest.Builder().Build();
        rewarded.LoadAd(requestRewarded, settings.rewardedAd);
    }

    /// <summary>
    /// The placement name is turned into a zone ID through its AdCentral index, then isIncentivized
    /// picks the rewarded or interstitial path; true means an ad was actually shown.
    /// </summary>
    public static bool PlayAd(string placementName, bool isIncentivized)
    {
        string zoneID = GetZoneID(AdCentral.IndexOfAdPlacement(placementName));
        if (zoneID == null)
        {
            Debug.LogErrorFormat("Unknown ad placement \"{0}\"; Unity Ads doesn't know what to show.", placementName);
            return false;
        }

        if (isIncentivized)
        {
            return PlayRewardedAd(zoneID);
        }
        else
        {
            return PlayNormalAd(zoneID);
        }
    }

    public static bool PlayNormalAd(string zoneID)
    {
        Debug.LogFormat("AdNetwork called: <color=blue>interstitial</color>,<color=red>AdMob</color>");
        // With nothing loaded, it returns false without starting a new load, leaving the earlier
        // load request to finish.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            Debug.LogFormat("<color=green>AdMob Ad played</color>");
            // A fresh request is built and loaded right after showing, so a later call can find a
            // loaded ad.
            requestInterstitial = new AdRequest.Builder().Build();
            interstitial.LoadAd(requestInterstitial);
            return true;
        }
        else
        {
            Debug.LogFormat("<color=red>AdMob Ad Fail</color>");
            return false;
        }
    }

    public static bool PlayRewardedAd(string zoneID)
    {
        Debug.LogFormat("AdNetwork called: <color=blue>rewarded</color>,<color=red>AdMob</color>");
        // If the rewarded instance is missing, it is fetched and a load is started, but this call
        // still returns false because nothing can be shown yet.
        if (rewarded == null)
        {
            Debug.LogFormat("<color=red>AdMob rewarded Ad placement NULL</color>");
            rewarded = RewardBasedVideoAd.Instance;
            Debug.Log(rewarded);
            requestRewarded = new AdRequest.Builder().Build();
            rewarded.LoadAd(requestRewarded, settings.rewardedAd);
            return false;
        }
        else
        {
            if (rewarded.IsLoaded())
            {
                rewarded.Show();
                Debug.LogFormat("<color=green>AdMob rewarded Ad played</color>");
                requestRewarded = new AdRequest.Builder().Build();
                rewarded.LoadAd(requestRewarded, settings.rewardedAd);
                return true;
            }
            else
            {
                Debug.LogFormat("<color=red>AdMob Ad Fail</color>");
                return false;
            }
        }
    }

    public static string GetZoneID(int index)
    {
        // Reads AdmobSettings.Instance directly rather than the cached settings field.
        return AdmobSettings.Instance.zoneID[index];
    }
}
