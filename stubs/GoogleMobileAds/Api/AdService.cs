/*
 * Stand-in for the Google Mobile Ads SDK: what the ad types share in place of the ad service. A
 * request loads at once and raises the loaded event, or the failed event with a message when the
 * ad unit id is empty, as the real service refuses such a request. Show plays a loaded ad at once
 * and uses it up; each call prints one line.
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
                Raise(onFailed, sender, new AdFailedToLoadEventArgs() { Message = message });
                return;
            }
            Log(kind, adUnitId, "LoadAd, loaded");
            Raise(onLoaded, sender, EventArgs.Empty);
        }

        // True when a loaded ad was shown (the caller then raises its events); the ad is used up.
        internal static bool Show(string kind, string adUnitId, ref bool loaded, string events)
        {
            if (!loaded)
            {
                Log(kind, adUnitId, "Show: no ad loaded, nothing shown");
                return false;
            }
            loaded = false;
            Log(kind, adUnitId, "Show, " + events);
            return true;
        }

        internal static void Raise<T>(EventHandler<T> handler, object sender, T args)
        {
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        internal static void Log(string kind, string adUnitId, string text)
        {
            UnityEngine.Debug.Log("[GoogleMobileAds stand-in] " + kind + " " + adUnitId + " " + text);
        }
    }
}
