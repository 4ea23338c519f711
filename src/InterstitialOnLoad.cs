using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Class for interstitial appear on game over screen
/// </summary>
public class InterstitialOnLoad : MonoBehaviour {

    //Initialize our interstitial ad
    private InterstitialAd ad;

    //Make only one showAd to appear
    private bool printed;

    //Start the ad
    private void Start()
    {
        // The request starts as soon as the component starts, and Update shows the ad once it is
        // ready.
        loadAd();
    }

    //Load the ad
    public void loadAd()
    {
        destroyAd();
        string adUnitId = "ca-app-pub-0000000000000000/1111111111";
        ad = new InterstitialAd(adUnitId);
        ad.LoadAd(createAdRequest());
    }

    //Show Ad
    public void showAd()
    {
        if (ad != null && ad.IsLoaded())
        {
            ad.Show();
        }
    }

    //destroy Ad
    public void destroyAd()
    {
        if (ad != null)
        {
            ad.Destroy();
        }
    }

    //Create Ad
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddKeyword("game")
                .Build();
    }

    //Check for opening
    private void Update()
    {
        // This is polled every frame. Because printed is never reset, only the first ad to load is
        // shown, even if loadAd runs again.
        if (ad != null && ad.IsLoaded() && !printed)
        {
            showAd();
            printed = true;
        }

    }

    //Check for destroy
    void OnDestroy()
    {
        // The ad is released when this object is destroyed, including on a scene change.
        Debug.Log("Kill ADS");
        destroyAd();
    }
}
