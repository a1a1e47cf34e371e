/*
 * Loads a Google Mobile Ads smart banner at the bottom of the screen and retries a minute after
 * any failed load. Each RequestBanner call destroys the previous BannerView, builds a new one and
 * registers only the failure handler. That handler starts a timer, which Update advances and which
 * calls RequestBanner again once it passes 60 seconds. AdController calls RequestBanner to show
 * the banner and DestroyAdmobBanner to remove it.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/* for Android
 * 
 * Admob Banner Script
 */
public class AdmobBanner : MonoBehaviour {
    private BannerView bannerView;
    /// <summary>
    /// Set by the failure handler and cleared by Update just before the retry, so each failure
    /// leads to one new request.
    /// </summary>
    private bool m_OnRetry;
	private float m_RetryTimer;
    [SerializeField]
    private string m_Android_Banner_adUnitId = string.Empty;
    [SerializeField]
    private string m_iOS_Banner_adUnitId = string.Empty;
    [SerializeField]
    private bool m_OnTest = true;

	private string m_TestAdUnitId = "ca-app-pub-3940256099942544/6300978111";
	private string m_TestAdUnitIdiOS = "ca-app-pub-3940256099942544/2934735716";

    /**
	 * Request to Load a Banner Ad when the situation's changed
	 */
	void Update(){
		if (m_OnRetry) {
			// At 60 frames per second deltaTime is about 0.0167, so the timer passes 60 after
			// roughly 3600 frames.
			m_RetryTimer+=Time.deltaTime;
			if(m_RetryTimer>60.0f){
				m_OnRetry=false;
				RequestBanner();
			}
		}
	}

    /*
	 * Reqeust Admob Banner
	 */
    public void RequestBanner(){
		string adUnitId = "unused";
		if (m_OnTest) {
			adUnitId = m_TestAdUnitId;
		} else {
            // Outside test mode the Android ID is used whatever the platform.
            adUnitId = m_Android_Banner_adUnitId;
		}

		// Destroy the previous banner view before it is replaced.
		DestroyAdmobBanner();

		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		// Register for ad events.
		bannerView.OnAdFailedToLoad += this.HandleBannerOnAdFailedToLoad;

		// Create an ad request.
		AdRequest request = new AdRequest.Builder().AddTestDevice ("YOUR_TEST_DEVICE_ID").Build();

		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

    // Destroy Admob banner
	public void DestroyAdmobBanner() {
		// bannerView is null before the first RequestBanner call and after a destroy.
		if (bannerView != null) {
            bannerView.Destroy ();
            bannerView = null;
		}
	}
	
	#region Banner callback handlers
	
	public void HandleBannerOnAdLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received");
	}
	
	public void HandleBannerOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// Resetting the timer means each new failure restarts the full 60 second wait.
		m_RetryTimer=0.0f;
		m_OnRetry=true;
	}
	
	public void HandleBannerOnAdOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	public void HandleBannerOnAdClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleBannerOnAdLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	#endregion
}
