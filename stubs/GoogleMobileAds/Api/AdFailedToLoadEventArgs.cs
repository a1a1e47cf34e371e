/*
 * Stand-in for the Google Mobile Ads SDK: the arguments of an OnAdFailedToLoad event, with the
 * reason the request was refused; no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
