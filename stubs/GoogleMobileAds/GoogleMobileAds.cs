// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network can be had here, so
// no ad is fetched or drawn; each call is recorded as a line in UnityEngine.Engine.Calls.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { Engine.Calls.Add("AdMob Initialize " + appId); }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { Engine.Calls.Add("AdMob banner " + adUnitId + " " + position); }
    }

    /// <summary>Loaded once its request was made; each show is recorded.</summary>
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Engine.Calls.Add("AdMob interstitial request " + adUnitId);
        }

        public bool IsLoaded() { return loaded; }

        public void Show() { Engine.Calls.Add("AdMob interstitial show " + adUnitId); }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
