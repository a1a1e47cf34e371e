/*
 * Contract for the platform layer behind SDK-wide settings. Initialize takes the app identifier,
 * and the remaining calls adjust audio and iOS pause behaviour as setters with no return value.
 */
namespace GoogleMobileAds.Common
{
    using System;

    /// <summary>
    /// Nothing here reads settings back, so callers that need the current volume or mute state must
    /// track it themselves.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the Google Mobile Ads SDK.
        /// </summary>
        void Initialize(String appId);

        /// <summary>
        /// Sets the application's output volume. 0.0f represents mute, and 1.0f represents full
        /// volume.
        /// </summary> 
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Enables or disables background mute. Defaults to false. Setting this to true prevents
        /// sound from being emitted when the app goes into the background.
        /// </summary>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Indicates if ad views should be paused on app inactive events when false or if
        /// the app should rely on the publisher to manage app pause events when true.
        /// </summary>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
