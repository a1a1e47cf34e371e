/*
 * Shows the book zoomed. Start hides the menu button and plays a page-turn sound; close plays a
 * punch animation, shows the menu button again and destroys the board.
 */
using UnityEngine;
using DG.Tweening;



public class ZoomBookBoard : MonoBehaviour {

	public GameObject m_CloseImageObj;

	private bool m_OnButton = false;



	private void Start() {
		GameObject.FindWithTag ( "UIController" ).SendMessage ( "UnDispMenuButtonForZoomBoard" );
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlayBookTurnPageSound" );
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
			).OnComplete ( 
				() => {
					// Restores what Start hid; without this the menu button stays hidden.
					GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispMenuButtonForZoomBoard" );
					Destroy ( this.gameObject );
				}
			);
	}
}
