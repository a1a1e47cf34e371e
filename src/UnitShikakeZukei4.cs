/*
 * A four-dial symbol lock whose dial values live in the static
 * ApplicationController.shikakeZukei4Pass array rather than in this object, so positions survive
 * this object being destroyed and recreated. Awake hides the buttons and symbols and shows the
 * saved values. MoveEnd asks the UI controller to display the lock image and reveals them. Buttons
 * 1 to 4 each cycle one dial. OK checks all four values against m_Ango, then unlocks, records
 * m_EventNo and optionally switches screens one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UnitShikakeZukei4 : MonoBehaviour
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
	public int[] m_Ango=new int[4];
	public Sprite[] m_ZukeiSprite=new Sprite[4];
	private Image[] m_ZukeiImage=new Image[4];

	void Awake()
	{
		//-----
		m_GrpButtonObj = transform.Find("GrpButtonObj").gameObject;
		m_GrpZukeiObj = transform.Find("GrpZukei").gameObject;
		//-----
		m_ZukeiImage[0] = transform.Find("GrpZukei/Image1").GetComponent<Image>();
		m_ZukeiImage[1] = transform.Find("GrpZukei/Image2").GetComponent<Image>();
		m_ZukeiImage[2] = transform.Find("GrpZukei/Image3").GetComponent<Image>();
		m_ZukeiImage[3] = transform.Find("GrpZukei/Image4").GetComponent<Image>();


		//-----
		m_GrpButtonObj.SetActive(false);
		m_GrpZukeiObj.SetActive(false);

		//-----
		for(int i=0;i<m_ZukeiImage.Length;i++){
			// Stored values index the sprite array directly, so each must be below
			// m_ZukeiSprite.Length.
			m_ZukeiImage[i].sprite = m_ZukeiSprite [ ApplicationController.shikakeZukei4Pass[i] ];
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
		if ((ApplicationController.shikakeZukei4Pass[0]==m_Ango[0])
			&& (ApplicationController.shikakeZukei4Pass[1]==m_Ango[1])
			&& (ApplicationController.shikakeZukei4Pass[2]==m_Ango[2])
			&& (ApplicationController.shikakeZukei4Pass[3]==m_Ango[3])) {
			GameObject.FindWithTag ("UIController").SendMessage ("UnlockLockImage");
			m_GrpButtonObj.SetActive (false);
			//-----
			ApplicationController.SaveEventInfoProc (m_EventNo);
			//-----
			if (m_OnMoveScreenAfterUnlock == true) {
				// Move buttons are hidden first, so the player can't navigate away during the
				// one-second wait in MoveScreen.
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

		// Passes the target screen number to the PanelWall object, which carries out the switch.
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
		ApplicationController.shikakeZukei4Pass [_buttonNo] = CountUpButtonNo (ApplicationController.shikakeZukei4Pass [_buttonNo]);
		//-----
		m_ZukeiImage[_buttonNo].sprite = m_ZukeiSprite [ ApplicationController.shikakeZukei4Pass[_buttonNo] ];
		//-----
	}
	int CountUpButtonNo(int _buttonNo)
	{
		_buttonNo++;
		// With four sprites the dial runs 0, 1, 2, 3 and then back to 0.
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

	//=========================
	public void OnButton4()
	{
		ButtonProc (3);
	}


}
