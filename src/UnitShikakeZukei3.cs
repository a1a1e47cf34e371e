/*
 * A three-dial symbol lock. Each dial shows a sprite picked by a value in the static
 * ApplicationController.shikakeZukei3Pass array, so dial positions are shared state that outlives
 * this object. Awake caches the child parts, hides them and paints the stored positions, and
 * MoveEnd reveals them. Each dial button advances one value and repaints it. The OK button
 * compares all three values against m_Ango; on a match it unlocks, records m_EventNo and can move
 * to another screen after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UnitShikakeZukei3 : MonoBehaviour
{
	//-----
	public int m_EventNo;
	//-----
	public bool m_OnHint;
	public int m_HintNo;
	//-----
	public bool m_OnMoveScreenAfterUnlock;
	public int m_MoveScreenNo;
	//-----
	private GameObject m_GrpButtonObj;
	private GameObject m_GrpZukeiObj;
	//-----
	public int[] m_Ango=new int[3];
	public Sprite[] m_ZukeiSprite=new Sprite[3];
	private Image[] m_ZukeiImage=new Image[3];

	void Awake()
	{
		//-----
		m_GrpButtonObj = transform.Find("GrpButtonObj").gameObject;
		m_GrpZukeiObj = transform.Find("GrpZukei").gameObject;
		//-----
		m_ZukeiImage[0] = transform.Find("GrpZukei/Image1").GetComponent<Image>();
		m_ZukeiImage[1] = transform.Find("GrpZukei/Image2").GetComponent<Image>();
		m_ZukeiImage[2] = transform.Find("GrpZukei/Image3").GetComponent<Image>();


		//-----
		m_GrpButtonObj.SetActive(false);
		m_GrpZukeiObj.SetActive(false);

		//-----
		for(int i=0;i<m_ZukeiImage.Length;i++){
			m_ZukeiImage[i].sprite = m_ZukeiSprite [ ApplicationController.shikakeZukei3Pass[i] ];
		}

	}

	//=========
	void MoveEnd()
	{
		GameObject.FindWithTag ("UIController").SendMessage ("DispLockImage", true);
		//-----
		m_GrpButtonObj.SetActive(true);
		m_GrpZukeiObj.SetActive(true);
	}

	//=========================
	public void OnOKButton()
	{
		//-----
		if ((m_OnHint==true) && (ApplicationController.eventInfo [m_HintNo] == false)) {
			GameObject.FindWithTag ("AudioMixerController").SendMessage("PlayLockKeySound");
			return;
		}

		//-----
		if ((ApplicationController.shikakeZukei3Pass[0]==m_Ango[0])
			&& (ApplicationController.shikakeZukei3Pass[1]==m_Ango[1])
			&& (ApplicationController.shikakeZukei3Pass[2]==m_Ango[2])) {
			GameObject.FindWithTag ("UIController").SendMessage ("UnlockLockImage");
			// Only the buttons are hidden, so the solved symbols stay on screen and the code can
			// no longer be changed.
			m_GrpButtonObj.SetActive (false);
			//-----
			ApplicationController.SaveEventInfoProc (m_EventNo);
			//-----
			if (m_OnMoveScreenAfterUnlock == true) {
				GameObject.FindWithTag ("PanelWall").SendMessage ("UnDispMoveButton");
				StartCoroutine (MoveScreen());
			}

		} else {
			//-----
			GameObject.FindWithTag ("AudioMixerController").SendMessage("PlayLockKeySound");
		}

	}

	//=========================
	IEnumerator MoveScreen()
	{
		yield return new WaitForSeconds (1);

		GameObject.FindWithTag ("PanelWall").SendMessage ("OnScreenButton", m_MoveScreenNo);
	}


	//=========================
	public void OnButton1()
	{
		ButtonProc (0);
	}

	void ButtonProc(int _buttonNo)
	{
		//-----
		GameObject.FindWithTag ("AudioMixerController").SendMessage("PlayButtonTapSound");
		//-----
		ApplicationController.shikakeZukei3Pass [_buttonNo] = CountUpButtonNo (ApplicationController.shikakeZukei3Pass [_buttonNo]);
		//-----
		m_ZukeiImage[_buttonNo].sprite = m_ZukeiSprite [ ApplicationController.shikakeZukei3Pass[_buttonNo] ];
		//-----
	}
	int CountUpButtonNo(int _buttonNo)
	{
		_buttonNo++;
		// Wraps to the first symbol. With three sprites the sequence is 0, 1, 2, 0.
		if (_buttonNo > (m_ZukeiSprite.Length - 1)) {
			_buttonNo = 0;
		}
		return _buttonNo;
	}

	//=========================
	public void OnButton2()
	{
		ButtonProc (1);
	}

	//=========================
	public void OnButton3()
	{
		ButtonProc (2);
	}
}
