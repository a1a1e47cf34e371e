/*
 * Shows an error board whose text objects are swapped for prebuilt image versions when the
 * language is Arabic, and destroys the whole board once a punch animation on its close button
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ErrorMovieAdBoard : MonoBehaviour 
{
	public GameObject m_CloseButtonObj;

	public GameObject m_Text1Obj;

	public GameObject m_Text2Obj;

	public GameObject m_ARTextImage1Obj;

	public GameObject m_ARTextImage2Obj;

	private bool m_OnButton;

	void Awake()
	{
		//アラビア語表示
		if (ApplicationController.language == Const.Language.ARABIC) 
		{
			m_Text1Obj.SetActive (false);
			m_Text2Obj.SetActive (false);
			m_ARTextImage1Obj.SetActive (true);
			m_ARTextImage2Obj.SetActive (true);
		} 
		else 
		{
			m_Text1Obj.SetActive (true);
			m_Text2Obj.SetActive (true);
			m_ARTextImage1Obj.SetActive (false);
			m_ARTextImage2Obj.SetActive (false);
		}
	}

	//閉じるボタン
	public void OnCloseButton () 
	{
		// Set below and never cleared, because the board is destroyed at the end; it stops repeat
		// taps from stacking tweens or calling Destroy twice while the punch plays.
		if (m_OnButton) 
		{
			return;
		}
		
		//音再生
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlaySystemButtonTapSound");
		
		m_OnButton = true;
		
		//閉じるボタン アニメーションあと消去
		m_CloseButtonObj.transform.DOPunchScale (new Vector3 (0.5f, 0.5f, 0.5f), 0.2f, 1, 0).OnComplete (()=>
		                                                                                                 {
			Destroy(gameObject);
		});
	}
}
