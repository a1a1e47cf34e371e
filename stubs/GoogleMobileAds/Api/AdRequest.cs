/*
 * Stand-in for the Google Mobile Ads SDK: an ad request, built with AdRequest.Builder and handed to
 * LoadAd. It only keeps the test device ids it was given; no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    using System.Collections.Generic;

    public class AdRequest
    {
        private readonly List<string> testDevices;

        private AdRequest(List<string> testDevices)
        {
            this.testDevices = testDevices;
        }

        public override string ToString()
        {
            return "AdRequest(test devices: " + string.Join(", ", this.testDevices) + ")";
        }

        public class Builder
        {
            private readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                this.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(new List<string>(this.testDevices));
            }
        }
    }
}
