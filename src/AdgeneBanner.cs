/*
 * Configures one ADG banner through static ADGUnitySDK settings and then starts it with initADG.
 * Every setting is assigned before initADG is called. HideADGBanner and ShowADGBanner then toggle
 * that same banner.
 */
using UnityEngine;
using ADG;

/* for Android
 * 
 * ADG Banner Script
 */
public class AdgeneBanner : MonoBehaviour {
    [SerializeField]
    private bool m_OnTest;
    [SerializeField]
    private string m_iOS_ID = string.Empty;
    [SerializeField]
    private string m_iOS_TabletID = string.Empty;
    [SerializeField]
    private string m_Android_ID = string.Empty;

    public void RequestBanner(){
		if (m_OnTest) {
            // In test mode a fixed location ID replaces m_Android_ID.
            ADGUnitySDK.AndroidLocationID = "48547";
        } else {
            ADGUnitySDK.AndroidLocationID = m_Android_ID;
        }
		ADGUnitySDK.AdType = "SP";
        
        GetAspect aspect = new GetAspect();
        // When CheckAspect919 is true, the banner goes at the fixed offset 30, 50 with easy
        // positioning off. Otherwise both offsets are zero and easy positioning places it.
        if (aspect.CheckAspect919()){
            ADGUnitySDK.X = 30;
		    ADGUnitySDK.Y = 50;
            ADGUnitySDK.IsIOSEasyPosition = false;
        } else {
            ADGUnitySDK.X = 0;
		    ADGUnitySDK.Y = 0;
            ADGUnitySDK.IsIOSEasyPosition = true;
        }
		ADGUnitySDK.Horizontal = "CENTER";
		ADGUnitySDK.Vertical = "TOP";
		ADGUnitySDK.MessageObjName = string.Empty;
		ADGUnitySDK.IsEnableTest = false;

        ADGUnitySDK.initADG();
    }
	
    // Hide ADG banner
	public void HideADGBanner(){
		ADGUnitySDK.hideADG();
	}
	
    // Show ADG banner
	public void ShowADGBanner(){
		ADGUnitySDK.showADG();
	}
}
