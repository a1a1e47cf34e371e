/*
 * Starts AppLovin mediation and the Mobile Ads SDK, then forwards ad calls to sibling components
 * found with GetComponent. Those components are AdmobBanner, AdmobInterstitial, AdmobRewardedVideo
 * and AdgeneBanner, and each must sit on this same object. Banner hiding and showing always acts
 * on both banner networks together, and the interstitial component calls back here to hide and
 * restore banners around a full-screen ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/*
 * include ad scripts for android and ios.
 */
public class AdController : MonoBehaviour {

	public AdController() {
	}

	void Awake(){
		/// *** AppLovin init. ***
		Debug.Log("*** init AppLovin ***");
		// Unity runs Awake before Start on the same object, so mediation is set up before the
		// Mobile Ads SDK is initialized.
		GoogleMobileAds.Api.Mediation.AppLovin.AppLovin.Initialize();
	}

	// Use this for initialization
	void Start () {
		/// *** Admob init ***
		/// Initialize the Mobile Ads SDK.
		string appId = "YOUR_ADMOB_APP_ID";
		Debug.Log("*** init Admob ***");
		GoogleMobileAds.Api.MobileAds.Initialize(appId);
	}

	// Update is called once per frame
	void Update () {
	}

	/*
	 * create ad script instance
	*/
	private void InitAdProc(){
		gameObject.GetComponent<AdmobBanner>().RequestBanner();
		gameObject.GetComponent<AdmobInterstitial>().RequestInterstitial();
		gameObject.GetComponent<AdmobRewardedVideo>().RequestRewardedVideo();
		gameObject.GetComponent<AdgeneBanner>().RequestBanner();
	}

	/*
	 * show rewarded ad on rewarded video
	 */
	public void ShowMovieAds(){
		// The HINT type passed here is the only difference from ShowMovieAdsForAnswer, which
		// passes ANSWER.
		gameObject.GetComponent<AdmobRewardedVideo>().ShowRewardedVideo(Const.RewardedVideoType.HINT);
	}

	public void ShowMovieAdsForAnswer(){
		gameObject.GetComponent<AdmobRewardedVideo>().ShowRewardedVideo(Const.RewardedVideoType.ANSWER);
	}

	public void ShowMovieInterstitialAds(){
		gameObject.GetComponent<AdmobInterstitial>().ShowInterstitial();
	}

	// delete ad banner.
	public void DeleteAdBanner(){
		gameObject.GetComponent<AdmobBanner>().DestroyAdmobBanner();
		gameObject.GetComponent<AdgeneBanner>().HideADGBanner();
	}
	
	// disp ad banner.
	public void DispAdBanner(){
		// A new Admob request is needed because DeleteAdBanner destroyed the banner view, while
		// the ADG banner was only hidden and is simply shown again.
		gameObject.GetComponent<AdmobBanner>().RequestBanner();
		gameObject.GetComponent<AdgeneBanner>().ShowADGBanner();
	}
}
