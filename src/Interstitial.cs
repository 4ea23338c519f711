using GoogleMobileAds.Api;
using UnityEngine;

public class Interstitial : MonoBehaviour
{
    //Initialize ad
    private InterstitialAd ad;

    //Load ad --> we override our ad
    public void loadAd()
    {
        // The previous ad is destroyed before the field is overwritten, so each load releases the
        // last one.
        destroyAd();
        string adUnitId = "ca-app-pub-0000000000000000/1111111111";
        ad = new InterstitialAd(adUnitId);
        ad.LoadAd(createAdRequest());
    }

    //Show our ad
    public void showAd()
    {
        // A call before loading finishes is dropped, not queued.
        if (ad != null && ad.IsLoaded())
        {
            ad.Show();
        }
    }

    //Reset our ad
    public void destroyAd()
    {
        if (ad != null)
        {
            ad.Destroy();
        }
    }

    //Create our ad
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddKeyword("game")
                .Build();
    }
}
