namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for a CustomNativeTemplate ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template ID of the CustomNativeTemplateAd.
        /// </summary>
        /// <returns>The template ID of the CustomNativeTemplateAd as returned
        /// from the server.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image resource of the CustomNativeTemplateAd for the given key.
        /// </summary>
        /// <returns>The image resource of the CustomNativeTemplateAd as a byte array.</returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the assets that support click as a list of strings.
        /// </summary>
        /// <returns>The available assets of the CustomNativeTemplateAd.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text of the CustomNativeTemplateAd.
        /// for the given key.
        /// </summary>
        /// <returns>The text of the CustomNativeTemplateAd.</returns>
        string GetText(string key);

        /// <summary>
        /// Performs a click on the CustomNativeTemplateAd for the given key.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression on the CustomNativeTemplateAd.
        /// </summary>
        void RecordImpression();
    }
}
