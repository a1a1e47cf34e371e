/*
 * Stand-in for the Google Mobile Ads SDK: the size of a banner, of which the game uses only the
 * smart banner (full screen width); no ad service is reached.
 */
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
