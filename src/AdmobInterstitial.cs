/*
 * Keeps one interstitial loaded, shows it on request, and loads a replacement after each close or
 * a minute after a failed load. Before showing, ShowInterstitial hides the banners through
 * AdController and sends StopMusic to the object tagged GameController. The close handler reverses
 * both with PlayMusic and DispAdBanner. is_close_interstitial tells RequestInterstitial to destroy
 * the previous ad before creating the next. RequestInterstitial must have run before
 * ShowInterstitial, which reads the current ad.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/* for Android
 * 
 * admob interstitial scriipt
 */
public class AdmobInterstitial : MonoBehaviour {

    private InterstitialAd interstitial;
    /// <summary>
    /// Set by a close or a due retry and cleared at the end of RequestInterstitial, so only the
    /// next request destroys the old ad.
    /// </summary>
    private bool is_close_interstitial;
	private bool m_OnRetry;
	private float m_RetryTimer;
    [SerializeField]
    private string m_Android_Interstitial_adUnitId = string.Empty;
    [SerializeField]
    private string m_iOS_Interstitial_adUnitId = string.Empty;
    [SerializeField]
    private bool m_OnTest = true;

	private string m_TestAdUnitId = "ca-app-pub-3940256099942544/1033173712";
	private string m_TestAdUnitIdiOS = "ca-app-pub-3940256099942544/4411468910";

	void Update(){
		if (m_OnRetry) {
			m_RetryTimer+=Time.deltaTime;
			if(m_RetryTimer>60.0f){
				m_OnRetry=false;
				// Marks the failed ad so that the retry destroys it before creating its
				// replacement.
				is_close_interstitial=true;
				RequestInterstitial();
			}
		}
	}
	
	/*
	 * request to load a interstitial ad
	 */
	public void RequestInterstitial() {
		string adUnitId = "unused";
		if (m_OnTest) {
			adUnitId = m_TestAdUnitId;
		} else {
            adUnitId = m_Android_Interstitial_adUnitId;
		}
        
		// Skipped on the first request, because the flag starts false, so the old ad is destroyed
		// only after a close or a failed load.
		if (is_close_interstitial) {
			interstitial.Destroy();
		}
		
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
		interstitial.OnAdClosed += this.HandleOnAdClosed;
		
		// Load an interstitial ad.
		AdRequest request = new AdRequest.Builder().AddTestDevice ("YOUR_TEST_DEVICE_ID").Build();
		interstitial.LoadAd(request);
		is_close_interstitial = false;
	}

	/*
	 * show interstitial for admob
	 */
	public void ShowInterstitial() {
		// When no ad has finished loading, nothing happens: the banners and the music stay as they
		// are.
		if (interstitial.IsLoaded()) {
			// delete banner
			gameObject.GetComponent<AdController>().DeleteAdBanner();
			// StopMusic is called when shows interstitial ad
			// because Android's movie play freeze music.
            GameObject.FindWithTag ("GameController").SendMessage ("StopMusic");
			interstitial.Show();
		}
	}
	
	#region Interstitial callback handlers
	
	public void HandleOnAdLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received");
	}
	
	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// Update counts 60 seconds of frame time from here before requesting again.
		m_RetryTimer=0.0f;
		m_OnRetry=true;
		// If ad request is failded, reload interstitial ad.
	}
	
	public void HandleOnAdOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	public void HandleOnAdClosed(object sender, System.EventArgs args)
	{
		// when interstitial ad have closed after a impression, backgroud sound will play again.
		is_close_interstitial = true;
		// A new ad is requested at once, so one can be loading before the next ShowInterstitial
		// call.
		RequestInterstitial();
		GameObject.FindWithTag ("GameController").SendMessage ("PlayMusic");
		// dispplay admob banner
		gameObject.GetComponent<AdController>().DispAdBanner();
	}

	public void HandleOnAdLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	#endregion
}
