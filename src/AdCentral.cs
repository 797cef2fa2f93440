using System;

/// <summary>
/// The game's ad placements by name. Their order is the order of AdmobSettings.zoneID.
/// </summary>
public static class AdCentral
{
    private static readonly string[] placements = { "Ad5Death" };

    public static int IndexOfAdPlacement(string placementName)
    {
        return Array.IndexOf(placements, placementName);
    }

    public static bool ShowAd(string placementName)
    {
        return AdmobAdNetwork.PlayAd(placementName, false);
    }
}
