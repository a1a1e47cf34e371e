/*
 * Contract for reading one loaded custom native template ad. Callers fetch the template id, list
 * the image asset names, and pull image bytes or text by key. They then report the impression once
 * the ad is rendered and forward clicks by asset name.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;


    /// <summary>
    /// Keys passed to GetImageByteArray come from GetAvailableAssetNames. No member lists text
    /// keys, so callers must know those from the template itself.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <returns>The template identifier for a custom native ad.</returns>
        string GetTemplateId();

        /// <param name="key">The key identifying the corresponding image asset name.</param>
        /// <returns>A byte array representing the image data.</returns>
        byte[] GetImageByteArray(string key);

        /// <returns>The asset names for images available in the custom native ad.</returns>
        List<string> GetAvailableAssetNames();

        /// <param name="key">The key identifying the corresponding text field.</param>
        /// <returns> The text used to populate the specified native ad text field.</returns>
        string GetText(string key);

        /// <param name="assetName">The asset name for the corresponding image asset defining a 
        /// <see cref="https://developers.google.com/mobile-ads-sdk/docs/dfp/ios/native/click#custom">
        /// clickable asset.</see></param>
        void PerformClick(string assetName);

        /// <summary>
        /// To track ad impression, call this method when the native ad is rendered.
        /// </summary>
        void RecordImpression();
    }
}
