/*
 * Contract for a platform ad loader. LoadAd returns nothing, so outcomes arrive only through the
 * two events, and handlers should be attached before LoadAd is called.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    public interface IAdLoaderClient
    {
        /// <summary>
        /// Sends a request to Google for an ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// This event will be triggered when a custom native template ad has loaded successfully.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// This event will be triggered when ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    }
}
