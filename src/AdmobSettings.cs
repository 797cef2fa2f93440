using UnityEngine;

/// <summary>
/// The ad unit ids and one zone per AdCentral placement, loaded once from Resources/AdmobSettings.
/// </summary>
public class AdmobSettings : ScriptableObject
{
    private static AdmobSettings instance;

    public string interstitialAd;
    public string rewardedAd;
    public string[] zoneID;

    public static AdmobSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load<AdmobSettings>("AdmobSettings");
            }
            return instance;
        }
    }
}
