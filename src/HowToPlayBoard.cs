/*
 * Five-page how-to-play panel. Left and right buttons cycle through the pages with wraparound,
 * each change waiting for a short punch tween on the button image, and close destroys the board
 * after its own tween. m_OnButton blocks every button while a tween runs.
 */
using UnityEngine;
using DG.Tweening;
using StringLiteral = Const.StringLiteral;

public class HowToPlayBoard : MonoBehaviour {

	//ページ
	public GameObject m_Page1Obj;
	public GameObject m_Page2Obj;
	public GameObject m_Page3Obj;
	public GameObject m_Page4Obj;
	public GameObject m_Page5Obj;

	//ボタンObj
	public GameObject m_LeftButtonObj;
	public GameObject m_RightButtonObj;

	//左右ボタンObj
	public GameObject m_LeftButtonImageObj;
	public GameObject m_RightButtonImageObj;

	public GameObject m_CloseImageObj;

	int m_PageNo;
	bool m_OnButton;

	/// <summary>
	/// Filled from the five public fields in Start; Start sets no page's active state, so which
	/// page is visible first comes from the scene.
	/// </summary>
	GameObject[] m_PageObjTable = new GameObject[5];

	void Start () {

		//３：４の時
		if (ApplicationController.onAspect34) {
			// Only 3:4 moves the buttons; other aspects keep their scene positions.
			m_LeftButtonObj.transform.localPosition = new Vector3(-310, -340, 0);
			m_RightButtonObj.transform.localPosition = new Vector3(310, -340, 0);
		} 

		m_PageNo = 0;
		m_PageObjTable[0] = m_Page1Obj;
		m_PageObjTable[1] = m_Page2Obj;
		m_PageObjTable[2] = m_Page3Obj;
		m_PageObjTable[3] = m_Page4Obj;
		m_PageObjTable[4] = m_Page5Obj;

	}

	public void OnLeftButton() {
		if (m_OnButton) {return;}

		GameObject.FindWithTag(StringLiteral.AudioMixerControllerTag.ToString()).SendMessage("PlaySystemButtonTapSound");

		m_OnButton = true;

		m_LeftButtonImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.1f, vibrato:1, elasticity:0).OnComplete(() => {
			//表示中のページを非表示にする
			m_PageObjTable[m_PageNo].SetActive(false);
			m_PageNo --;
			// Wraps around: left from page 0 goes to page 4.
			if (m_PageNo < 0) {
				m_PageNo = 4;
			}
			//次ページを表示する
			m_PageObjTable[m_PageNo].SetActive(true);

			m_OnButton = false;
		});
	}

	public void OnRightButton() {
		if (m_OnButton) {return;}

		GameObject.FindWithTag(StringLiteral.AudioMixerControllerTag.ToString()).SendMessage("PlaySystemButtonTapSound");

		m_OnButton = true;

		m_RightButtonImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.1f, vibrato:1, elasticity:0).OnComplete(() => {
			//表示中のページを非表示にする
			m_PageObjTable[m_PageNo].SetActive(false);
			m_PageNo ++;
			// Wraps around: right from page 4 goes to page 0.
			if (m_PageNo > 4) {
				m_PageNo = 0;
			}
			//次ページを表示する
			m_PageObjTable[m_PageNo].SetActive(true);

			m_OnButton = false;
		});
	}

	public void OnCloseButton() {
		if (m_OnButton) {return;}

		GameObject.FindWithTag(StringLiteral.AudioMixerControllerTag.ToString()).SendMessage("PlaySystemButtonTapSound");

		// Never cleared, since the board is destroyed when the tween completes, so later taps on
		// any button are ignored.
		m_OnButton = true;

		m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, vibrato:1, elasticity:0).OnComplete(() => {

			//完全に消す
			Destroy(this.gameObject);

		});
	}
}
