/*
 * Creates a standard-size banner ad at the bottom of the screen on Start, keeps this object alive
 * across scene loads, and tears the banner down when KillAdd is called.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class BannerBat : MonoBehaviour {

    public BannerView bannerView;
    
    void Start()
    {

        // Loads and shows the banner right away, before any ad has arrived.
        this.bannerView = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", AdSize.Banner, AdPosition.Bottom);
        DontDestroyOnLoad(this);
        this.bannerView.LoadAd(new AdRequest.Builder().Build());
        bannerView.Show();
    }

    public void KillAdd()
    {
        bannerView.Destroy();
    }
}
