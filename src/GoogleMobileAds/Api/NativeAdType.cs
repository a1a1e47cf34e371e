/*
 * Enumerates native ad formats. Its single member has the value zero, which is also the default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        //Only Custom Template supported currently.
        CustomTemplate = 0,
    }
}
