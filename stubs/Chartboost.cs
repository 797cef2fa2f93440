// Stand-in for the Chartboost ad kit: plain, it keeps what it is asked in Services.Asked.
public sealed class CBLocation
{
    public static readonly CBLocation Default = new CBLocation();
    public override string ToString() => "Default";
}

public static class Chartboost
{
    public static void init(string droidId, string droidSignature, string appleId, string appleSignature, bool debug) =>
        Services.Ask($"Chartboost.init({droidId}, {droidSignature}, {appleId}, {appleSignature}, {debug})");

    public static void cacheInterstitial(CBLocation location) => Services.Ask($"Chartboost.cacheInterstitial({location})");
    public static void cacheMoreApps() => Services.Ask("Chartboost.cacheMoreApps()");
}
