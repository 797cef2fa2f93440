// Stand-in helper shared by the outside services' stand-ins (ads, offers, content, sign-in, leaderboards): not part of any
// kit. It keeps what each service was asked, so that a run can read it, and renews the services for a new run.
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;

public static class Services
{
    public static readonly List<string> Asked = new List<string>();

    internal static void Ask(string call)
    {
        Asked.Add(call);
        Debug.Log(call);
    }

    internal static void Reset()
    {
        Asked.Clear();
        Social.localUser = new LocalUser();
        RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        PlayGamesPlatform.Instance = new PlayGamesPlatform();
    }
}
