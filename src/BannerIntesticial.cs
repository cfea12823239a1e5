/*
 * Creates an interstitial ad on Start, requests it, and then shows it once it has loaded. A
 * coroutine checks the load state once per frame, so the ad appears on the first frame after
 * loading finishes. KillAdd releases the ad.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BannerIntesticial : MonoBehaviour
{
    public InterstitialAd interstitial;


    void Start()
    {

        this.interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        Cargar();
    }

    void Cargar()
    {
        AdRequest request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);
        print("cargar");
        // The coroutine keeps polling for as long as IsLoaded stays false, so if the ad never
        // loads it runs until this object is gone.
        StartCoroutine(ShowAds());
    }

    IEnumerator ShowAds()
    {
        while (!interstitial.IsLoaded())
        {
            yield return null;
        }
        interstitial.Show();
    }
    
    public void KillAdd()
    {
        interstitial.Destroy();
    }
    

}
