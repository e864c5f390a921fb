namespace GoogleMobileAds.Common
{
    using System;
    using Api;

    /// <summary>
    /// Client for ad loaders.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Sends an ad request with an extra set of custom targeting
        /// parameters.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Raised when an ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when a custom native template ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;
    }
}
