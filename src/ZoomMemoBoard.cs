/*
 * Shows a memo zoomed. On Start it hides the menu button, plays a sound and may record an event;
 * it restores the menu button when closed.
 */
using UnityEngine;
using DG.Tweening;



public class ZoomMemoBoard : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector; when true, Start saves m_EventNo as an event each time the board
	/// opens.
	/// </summary>
	public bool m_OnEvent = false;
	public int m_EventNo;

	private GameObject m_CloseImageObj;
	private bool m_OnButton = false;



	private void Awake() {
		// Looks up the close image by child path, so the prefab must contain CloseButton/Image or
		// this line throws.
		m_CloseImageObj = this.gameObject.transform.Find ( "CloseButton/Image" ).gameObject;
	}

	private void Start() {
		GameObject.FindWithTag ( "UIController" ).SendMessage ( "UnDispMenuButtonForZoomBoard" );
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlayOpenMemoSound" );

		if ( m_OnEvent ) {
			ApplicationController.SaveEventInfoProc ( m_EventNo );
		}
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
					GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispMenuButtonForZoomBoard" );
					Destroy ( this.gameObject );
				}
			);
	}
}
