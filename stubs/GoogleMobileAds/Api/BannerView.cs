/*
 * Stand-in for the Google Mobile Ads SDK: a banner view. LoadAd loads at once, or raises
 * OnAdFailedToLoad when the ad unit id is empty, as the real service refuses such a
 * request. Each call prints one line; nothing is drawn and no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize adSize;
        private readonly AdPosition position;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
            Log("created, " + adSize + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            AdService.Load(this, "BannerView", this.adUnitId, null, this.OnAdFailedToLoad);
        }

        public void Destroy()
        {
            Log("Destroy");
        }

        private void Log(string text)
        {
            AdService.Log("BannerView", this.adUnitId, text);
        }
    }
}
