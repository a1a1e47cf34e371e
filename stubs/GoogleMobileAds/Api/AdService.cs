/*
 * Stand-in for the Google Mobile Ads SDK: what the ad types share in place of the ad service. A
 * request loads at once and raises the loaded event, or the failed event with a message when the
 * ad unit id is empty, as the real service refuses such a request; each call prints one line.
 */
namespace GoogleMobileAds.Api
{
    using System;

    internal static class AdService
    {
        internal static void Load(object sender, string kind, string adUnitId, EventHandler<EventArgs> onLoaded, EventHandler<AdFailedToLoadEventArgs> onFailed)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                string message = "Invalid request: the ad unit id is empty";
                Log(kind, adUnitId, "LoadAd failed: " + message);
                if (onFailed != null)
                {
                    onFailed(sender, new AdFailedToLoadEventArgs() { Message = message });
                }
                return;
            }
            Log(kind, adUnitId, "LoadAd, loaded");
            if (onLoaded != null)
            {
                onLoaded(sender, EventArgs.Empty);
            }
        }

        internal static void Log(string kind, string adUnitId, string text)
        {
            UnityEngine.Debug.Log("[GoogleMobileAds stand-in] " + kind + " " + adUnitId + " " + text);
        }
    }
}
