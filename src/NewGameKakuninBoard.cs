/*
 * Confirms a new game. After its punch animation, the check button has the application controller
 * delete data, records a saved-game flag in PlayerPrefs and asks the UI controller to start the
 * game; close just destroys the board. Awake swaps the text for Arabic image labels, and
 * m_OnButton lets only the first tap act.
 */
using UnityEngine;
using DG.Tweening;



public class NewGameKakuninBoard : MonoBehaviour {

	public GameObject m_CheckButtonObj;
	public GameObject m_CloseButtonObj;

	public GameObject m_Text1Obj;
	public GameObject m_Text2Obj;
	public GameObject m_ARTextImage1Obj;
	public GameObject m_ARTextImage2Obj;

	private bool m_OnButton = false;



	private void Awake () {
		if ( ApplicationController.language == Const.Language.ARABIC ) {
			m_Text1Obj.SetActive ( false );
			m_Text2Obj.SetActive ( false );
			m_ARTextImage1Obj.SetActive ( true );
			m_ARTextImage2Obj.SetActive ( true );
		}
		else {
			m_Text1Obj.SetActive ( true );
			m_Text2Obj.SetActive ( true );
			m_ARTextImage1Obj.SetActive ( false );
			m_ARTextImage2Obj.SetActive ( false );
		}

	}



	public void OnCheckButton() {
		if ( m_OnButton ) {
			return;
		}
		// Uses PlayTapSound, unlike the close button, which plays the system tap sound.
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlayTapSound" );
		m_OnButton = true;

		m_CheckButtonObj.transform.DOPunchScale ( 
				new Vector3(0.5f, 0.5f, 0.5f),  // 振動の強さ＆方向
				0.2f,  // 振動が続く秒数
				1,  // 1秒あたりの振動回数
				0f  // ランダムだとバウンドする感じ???
			)
			.OnComplete ( 
				() => {
					// Data deletion is requested first; then saveGameOn is set to DATA_ARI and
					// written to disk with PlayerPrefs.Save before the new game starts.
					GameObject.FindWithTag ( "ApplicationController" ).SendMessage ( "DeleteDataProc" );
					ApplicationController.saveGameOn = Const.SaveGame.DATA_ARI;
					PlayerPrefs.SetInt ( Const.PlayerPrefsKey.SaveGameOn, ApplicationController.saveGameOn );
					PlayerPrefs.Save();

					GameObject.FindWithTag ( "UIController" ).SendMessage ( "StartNewGame" );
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
