/*
 * Runs the in-game menu panel. On wake it picks text or Arabic image labels, and it shows either
 * the debug button group or the credit. Each button handler asks a tagged controller, by message
 * name, to open another board, and the panel then destroys itself; some handlers first play a 0.2
 * s punch animation. The m_OnButton flag, set by the first handled tap, makes the guarded handlers
 * ignore later taps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;



public class MenuBoard : MonoBehaviour {

	public GameObject m_TitleImageObj;
	public GameObject m_CloseImageObj;
	public GameObject m_HowToPlayTextObj;
	public GameObject m_HowToPlayARImageObj;
	public GameObject m_LanguageTextObj;
	public GameObject m_LanguageARImageObj;
	public GameObject m_CreditObj;
	public GameObject m_GrpDebugButtonObj;

	/// <summary>
	/// Set by the first handled tap and never cleared, so later taps are ignored while the punch
	/// animation runs or the destroy is pending.
	/// </summary>
	private bool m_OnButton = false;



	private void Awake () {
		// Arabic shows the image labels and hides the text ones, and any other language does the
		// reverse, so exactly one of each pair is active.
		if ( ApplicationController.language == Const.Language.ARABIC ) {
			m_HowToPlayTextObj.SetActive ( false );
			m_LanguageTextObj.SetActive ( false );
			m_HowToPlayARImageObj.SetActive ( true );
			m_LanguageARImageObj.SetActive ( true );
		}
		else {
			m_HowToPlayTextObj.SetActive ( true );
			m_LanguageTextObj.SetActive ( true );
			m_HowToPlayARImageObj.SetActive ( false );
			m_LanguageARImageObj.SetActive ( false );
		}

		m_GrpDebugButtonObj.SetActive ( Debug.isDebugBuild );
		// Reads the state just set above, so the credit is visible exactly when the debug group is
		// hidden, which is in release builds.
		m_CreditObj.SetActive ( !m_GrpDebugButtonObj.activeSelf );
	}



	public void OnGoTitleButton() {
		if ( m_OnButton ) {
			return;
		}
		m_OnButton = true;

		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );

		m_TitleImageObj.transform.DOPunchScale ( 
				new Vector3(0.5f, 0.5f, 0.5f),  // 振動の強さ＆方向
				0.2f,  // 振動が続く秒数
				1,  // 1秒あたりの振動回数
				0f  // ランダムだとバウンドする感じ???
			)
			.OnComplete ( 
				() => {
					// Debug builds skip the ad and open the title at once.
					if ( Debug.isDebugBuild ) {
						GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispTitle" );
						Destroy ( this.gameObject );
					}
					else {
						GameObject.FindWithTag ( "AdController" ).GetComponent<AdController>().ShowMovieInterstitialAds();
						// The coroutine is started by its name as a string, so renaming
						// CoDispTitle breaks this call without a compile error.
						StartCoroutine ( "CoDispTitle" );
					}
				}
			);
	}

	private IEnumerator CoDispTitle() {
		// Waits half a second after the ad request, then shows the title and destroys the panel.
		yield return new WaitForSeconds ( 0.5f );
		GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispTitle" );
		Destroy ( this.gameObject );
	}

	public void OnHowToPlayButton() {
		if ( m_OnButton ) {
			return;
		}
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );
		m_OnButton = true;

		// Opens the next board through the UI controller and destroys the panel at once, with no
		// punch animation.
		GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispHowToPlayBoard" );
		Destroy ( this.gameObject );
	}
	public void OnLanguageButton() {
		if ( m_OnButton ) {
			return;
		}
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );
		m_OnButton = true;

		GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispLanguageBoard" );
		Destroy ( this.gameObject );
	}

	public void OnPrivacyPolicyButton() {
		Application.OpenURL ( "https://games-maker.example/escape-games_privacy-policy" );
	}

	public void OnCloseButton() {
		if ( m_OnButton ) {
			return;
		}

		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );

		m_OnButton = true;

		m_CloseImageObj.transform.DOPunchScale ( 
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

	private void DestroyBoard() {
		Destroy ( this.gameObject );
	}

	public void OnDebugTitleButton() {
		if ( m_OnButton ) {
			return;
		}
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );
		m_OnButton = true;

		GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispDebugTitle" );
		Destroy ( this.gameObject );
	}
	public void OnDebugShareButton() {
		if ( m_OnButton ) {
			return;
		}
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );
		m_OnButton = true;

		GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispDebugShare" );
		Destroy ( this.gameObject );
	}
	public void OnDebugScreenShotButton() {
		if ( m_OnButton ) {
			return;
		}
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );
		m_OnButton = true;

		GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispDebugScreenShot" );
		Destroy ( this.gameObject );
	}

	public void OnLinkBGMButton () {
		if ( m_OnButton ) {
			return;
		}
		Application.OpenURL ( "https://dova-s.jp/bgm/play2627.html" );
	}
}
