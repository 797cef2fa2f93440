// Stand-in for the Google Mobile Ads kit (GoogleMobileAds.Api): plain, an ad loads at once, Show shows a loaded ad once,
// and each load and show is kept in Services.Asked.
namespace GoogleMobileAds.Api
{
    public sealed class AdRequest
    {
        public sealed class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public abstract class Ad
    {
        string adUnitId;
        bool loaded;

        protected void Load(string adUnit)
        {
            adUnitId = adUnit;
            loaded = true;
            Services.Ask($"{GetType().Name}.LoadAd({adUnitId})");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
                Services.Ask($"{GetType().Name}.Show({adUnitId})");
            loaded = false;
        }
    }

    public sealed class InterstitialAd : Ad
    {
        readonly string adUnitId;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => Load(adUnitId);
    }

    public sealed class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        public void LoadAd(AdRequest request, string adUnitId) => Load(adUnitId);
    }
}
