using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour
{
    //setup ADS banner
    private BannerView bannerView;

    void Start()
    {
        //Here is the ad id for banner ad
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        // Each Ads component creates its own bottom banner when it starts.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        
        // Register for ad events.
        bannerView.AdLoaded += HandleAdLoaded;
        // Handlers are attached before LoadAd so the load result reaches them.
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
        
        //Show the ad
        bannerView.Show();
    }

    // The banner is released with its component, so a reloaded scene does not stack banners.
    void OnDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        // The targeting values are fixed here; Start builds this request once per component.
        return new AdRequest.Builder()
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    #region Banner callback handlers
    //For notify the message associate ADS
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // A failed banner is only logged here; nothing requests it again.
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    /// <summary>
    /// This handler is private, unlike the others, and is reached only through the event
    /// subscription.
    /// </summary>
    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #endregion
}
