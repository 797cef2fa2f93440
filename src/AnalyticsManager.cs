using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Counts the ammo videos watched and reports the count as an analytics event.
/// </summary>
public class AnalyticsManager
{
    public static readonly AnalyticsManager Instance = new AnalyticsManager();

    private int ammoWatches;

    public void IncrementAmmoWatches()
    {
        ammoWatches++;
    }

    public void SendOffAmmoVideos()
    {
        Analytics.CustomEvent("AmmoVideos", new Dictionary<string, object> { { "watched", ammoWatches } });
    }
}
