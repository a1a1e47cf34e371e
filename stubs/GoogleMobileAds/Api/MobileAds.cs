/*
 * Stand-in for the Google Mobile Ads SDK: SDK-wide start-up. Initialize prints the app id it was
 * given; no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            UnityEngine.Debug.Log("[GoogleMobileAds stand-in] MobileAds Initialize " + appId);
        }
    }
}
