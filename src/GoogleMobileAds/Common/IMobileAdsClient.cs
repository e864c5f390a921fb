namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for mobile ads.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the Mobile Ads SDK for the given Ad Units.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Set's the app volume.
        /// </summary>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Mutes the app.
        /// </summary>
        void SetApplicationMuted(bool muted);
    }
}
