/*
 * Stand-in for the Google Mobile Ads SDK: the arguments of a custom native ad's loaded event. Only
 * named by GoogleMobileAds.Common.IAdLoaderClient in src; the game loads no native ads, so it
 * carries nothing; no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
