/*
 * Stand-in for the Google Mobile Ads SDK: the arguments of RewardBasedVideoAd.OnAdRewarded, raised
 * when a rewarded video has been watched. The game reads nothing from it; no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class Reward : EventArgs
    {
    }
}
