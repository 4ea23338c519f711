// Stand-in for the ad service's banner and interstitial, not the plug-in's own code: no network.
// A load completes at once; Show and Destroy print what they show or release.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        readonly string adUnitId;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
        }

        public void Show() { Console.WriteLine("Ad: banner " + adUnitId + " shown"); }

        public void Destroy() { Console.WriteLine("Ad: banner " + adUnitId + " released"); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show() { Console.WriteLine("Ad: interstitial " + adUnitId + " shown"); }

        public void Destroy() { Console.WriteLine("Ad: interstitial " + adUnitId + " released"); }
    }
}
