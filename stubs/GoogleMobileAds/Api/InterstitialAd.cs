/*
 * Stand-in for the Google Mobile Ads SDK: a full-screen interstitial ad. LoadAd loads at once, or
 * raises OnAdFailedToLoad when the ad unit id is empty, as the real service refuses such a
 * request. IsLoaded is true from a load until the ad is shown. Show raises OnAdClosed, as if the
 * ad had been watched and closed. Each call prints one line; nothing is shown and no ad service
 * is reached.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Log("created");
        }

        public void LoadAd(AdRequest request)
        {
            this.loaded = !string.IsNullOrEmpty(this.adUnitId);
            AdService.Load(this, "InterstitialAd", this.adUnitId, null, this.OnAdFailedToLoad);
        }

        public bool IsLoaded()
        {
            return this.loaded;
        }

        public void Show()
        {
            if (AdService.Show("InterstitialAd", this.adUnitId, ref this.loaded, "opened and closed"))
            {
                AdService.Raise(this.OnAdClosed, this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            this.loaded = false;
            Log("Destroy");
        }

        private void Log(string text)
        {
            AdService.Log("InterstitialAd", this.adUnitId, text);
        }
    }
}
