/*
 * Stand-in for the Google Mobile Ads SDK's AppLovin mediation adapter: Initialize prints one line;
 * no ad service is reached.
 */
namespace GoogleMobileAds.Api.Mediation.AppLovin
{
    public static class AppLovin
    {
        public static void Initialize()
        {
            UnityEngine.Debug.Log("[GoogleMobileAds stand-in] AppLovin Initialize");
        }
    }
}
