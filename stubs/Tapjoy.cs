// Stand-in for the Tapjoy offers kit (Android): plain, it keeps what it is asked in Services.Asked.
public static class TapjoyAndroid
{
    public static void init(string appId, string secretKey) => Services.Ask($"TapjoyAndroid.init({appId}, {secretKey})");
    public static void showOffers() => Services.Ask("TapjoyAndroid.showOffers()");
}
