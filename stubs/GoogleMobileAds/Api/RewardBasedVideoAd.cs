/*
 * Stand-in for the Google Mobile Ads SDK: the rewarded video ad, one shared Instance. LoadAd loads
 * at once and raises OnAdLoaded, or OnAdFailedToLoad when the ad unit id is empty, as the real
 * service refuses such a request. IsLoaded is true from a load until the ad is shown. Show raises
 * OnAdStarted, OnAdRewarded and OnAdClosed in that order, as if the video had been watched to the
 * end. Each call prints one line; nothing is played and no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class RewardBasedVideoAd
    {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        private string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get
            {
                return instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            this.loaded = !string.IsNullOrEmpty(adUnitId);
            AdService.Load(this, "RewardBasedVideoAd", this.adUnitId, this.OnAdLoaded, this.OnAdFailedToLoad);
        }

        public bool IsLoaded()
        {
            return this.loaded;
        }

        public void Show()
        {
            if (AdService.Show("RewardBasedVideoAd", this.adUnitId, ref this.loaded, "started, rewarded and closed"))
            {
                AdService.Raise(this.OnAdStarted, this, EventArgs.Empty);
                AdService.Raise(this.OnAdRewarded, this, new Reward());
                AdService.Raise(this.OnAdClosed, this, EventArgs.Empty);
            }
        }
    }
}
