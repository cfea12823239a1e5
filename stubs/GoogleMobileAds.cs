// Stand-in for the mobile ad SDK (GoogleMobileAds.Api), which can't be had here: no network, no
// ad content. Loading makes an ad loaded, Show shows it, Destroy removes it for good; the host reads
// Shown.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public abstract class Ad
    {
        bool loaded, destroyed;
        public bool Shown { get; private set; } // host

        public void LoadAd(AdRequest request) => loaded = !destroyed;
        public bool IsLoaded() => loaded;
        public void Show() => Shown = !destroyed;

        public void Destroy()
        {
            destroyed = true;
            loaded = Shown = false;
        }
    }

    public class BannerView : Ad
    {
        public readonly AdSize size;
        public readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            size = adSize;
            this.position = position;
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }
    }
}
