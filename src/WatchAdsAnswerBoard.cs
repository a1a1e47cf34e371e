/*
 * Offers an ad in return for the answer. After the check button's punch animation, debug builds
 * open the answer board directly and release builds ask the ad controller for its answer ad;
 * either way the board then destroys itself. Close only destroys it. Awake picks text or Arabic
 * image labels, and m_OnButton lets only the first tap act.
 */
using UnityEngine;
using DG.Tweening;



public class WatchAdsAnswerBoard : MonoBehaviour {

	public GameObject m_CheckButtonObj;
	public GameObject m_CloseButtonObj;
	public GameObject m_TextObj;
	public GameObject m_ARTextImageObj;
	public GameObject m_NetTextObj;
	public GameObject m_ARNetTextImageObj;

	/// <summary>
	/// Set on the first handled tap and never reset, since every action here ends in Destroy.
	/// </summary>
	private bool m_OnButton = false;



	private void Awake () {
		if ( ApplicationController.language == Const.Language.ARABIC ) {
			m_TextObj.SetActive ( false );
			m_NetTextObj.SetActive ( false );
			m_ARTextImageObj.SetActive ( true );
			m_ARNetTextImageObj.SetActive ( true );
		}
		else {
			m_TextObj.SetActive ( true );
			m_NetTextObj.SetActive ( true );
			m_ARTextImageObj.SetActive ( false );
			m_ARNetTextImageObj.SetActive ( false );
		}
	}



	public void OnCheckButton() {
		if ( m_OnButton ) {
			return;
		}
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );
		m_OnButton = true;

		m_CheckButtonObj.transform.DOPunchScale ( 
				new Vector3(0.5f, 0.5f, 0.5f),  // 振動の強さ＆方向
				0.2f,  // 振動が続く秒数
				1,  // 1秒あたりの振動回数
				0f  // ランダムだとバウンドする感じ???
			)
			.OnComplete ( 
				() => {
					// Debug builds skip the ad, and the board is destroyed in both branches once
					// the request is made.
					if ( Debug.isDebugBuild ) {
						GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispAnswerBoard" );
					}
					else {
						GameObject.FindWithTag ( "AdController" ).GetComponent<AdController>().ShowMovieAdsForAnswer();
					}
					Destroy ( this.gameObject );
				}
			);
	}
	public void OnCloseButton() {
		if ( m_OnButton ) {
			return;
		}

		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );

		m_OnButton = true;

		m_CloseButtonObj.transform.DOPunchScale ( 
				new Vector3(0.5f, 0.5f, 0.5f),  // 振動の強さ＆方向
				0.2f,  // 振動が続く秒数
				1,  // 1秒あたりの振動回数
				0f  // ランダムだとバウンドする感じ???
			)
			.OnComplete ( 
				() => {
					Destroy ( this.gameObject );
				}
			);
	}
}
