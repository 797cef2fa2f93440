// Stand-in for the Vungle video ad kit: plain, it keeps what it is asked in Services.Asked.
public static class Vungle
{
    public static void init(string androidAppId, string iosAppId) => Services.Ask($"Vungle.init({androidAppId}, {iosAppId})");

    public static void displayIncentivizedAdvert(bool showCloseButton, string user) =>
        Services.Ask($"Vungle.displayIncentivizedAdvert({showCloseButton}, {user})");
}
