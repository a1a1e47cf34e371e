/*
 * Platform hooks for AppLovin mediation setup: one initializer and two privacy flags passed as
 * booleans.
 */
namespace GoogleMobileAds.Common.Mediation.AppLovin
{
    /// <summary>
    /// Encapsulates the application callbacks for initializing the AppLovin SDK.
    /// </summary>
    public interface IAppLovinClient
    {
        void Initialize();

        void SetHasUserConsent(bool hasUserConsent);

        void SetIsAgeRestrictedUser(bool isAgeRestrictedUser);
    }
}
