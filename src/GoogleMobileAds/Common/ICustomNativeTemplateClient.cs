namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Custom Native Template Ad client.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template id of the ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets a byte array for the image resource named |key|.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets a list containing all available assets (except the
        /// template id).
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the content for the string resource named |key|.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Performs a programmatic click for the view corresponding
        /// to the key.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records impression and performs the necessary tracking.
        /// </summary>
        void RecordImpression();
    }
}
