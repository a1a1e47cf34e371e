/*
 * Stand-in for the Google Mobile Ads SDK: an ad request, built with AdRequest.Builder and handed to
 * LoadAd. It carries nothing: no ad service is reached, so the test device ids are not kept.
 */
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
