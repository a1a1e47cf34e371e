/*
 * Runs a four-symbol lock: each of four images cycles through twelve numeral sprites when its
 * button is tapped, and OK checks the chosen indices against m_Ango. The indices live in
 * ApplicationController.shikakeRomanSuji4Pass. Awake draws the choices already stored, and each
 * tap updates the shared array before redrawing. MoveEnd shows the lock image with the button and
 * numeral groups. Success saves m_EventNo and can move to another screen after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitShikakeRomanSuji4 : MonoBehaviour
{
	public int[] m_Ango = new int[4];  //アンゴ
	/// <summary>
	/// Indexed by the stored values 0 to 11, so it must hold twelve sprites.
	/// </summary>
	public Sprite[] m_RomanSujiSprite = new Sprite[12];
	private GameObject m_GrpButtonObj;
	private GameObject m_GrpRomanSujiObj;
	private Image[] m_ButtonImage = new Image[4];

	public int m_EventNo;	//クリアで追加されるイベント情報

	//ヒント
	public bool m_OnHint;
	public int m_HintNo;

	//解除後に画面移動
	public bool m_OnMoveScreenAfterUnlock;
	public int m_MoveScreenNo;

	private void Awake()
	{
		m_GrpButtonObj = transform.Find("GrpButtonObj").gameObject;
		m_GrpRomanSujiObj = transform.Find("GrpRomanSuji").gameObject;

		m_ButtonImage[0] = transform.Find("GrpRomanSuji/Image1").GetComponent<Image>();
		m_ButtonImage[1] = transform.Find("GrpRomanSuji/Image2").GetComponent<Image>();
		m_ButtonImage[2] = transform.Find("GrpRomanSuji/Image3").GetComponent<Image>();
		m_ButtonImage[3] = transform.Find("GrpRomanSuji/Image4").GetComponent<Image>();

		m_GrpButtonObj.SetActive(false);
		m_GrpRomanSujiObj.SetActive(false);

		for (int i = 0; i < m_ButtonImage.Length; i++)
		{
			m_ButtonImage[i].sprite = m_RomanSujiSprite[ApplicationController.shikakeRomanSuji4Pass[i]];
		}

		for (int i = 0; i < m_Ango.Length; i++)
		{
			// m_Ango is entered as 1 to 12 and shifted here to sprite indices 0 to 11; e.g. 12
			// becomes 11. The shift is made once per Awake on this component's own array.
			m_Ango[i] -= 1; //スプライトは0~11なので
		}
	}

	//謎の移動終了
	private void MoveEnd()
	{
		GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
		m_GrpButtonObj.SetActive(true);
		m_GrpRomanSujiObj.SetActive(true);
	}

	public void OnOKButton()
	{
		if (m_OnHint == true)
		{
			if (ApplicationController.eventInfo[m_HintNo] == false)
			{
				//解除できない
				GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
				return;
			}
		}

		if (ApplicationController.shikakeRomanSuji4Pass[0] != m_Ango[0] ||
			ApplicationController.shikakeRomanSuji4Pass[1] != m_Ango[1] ||
			ApplicationController.shikakeRomanSuji4Pass[2] != m_Ango[2] ||
			ApplicationController.shikakeRomanSuji4Pass[3] != m_Ango[3])
		{
			//解除できない
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			return;
		}

		//解除
		GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
		// Only the button group is hidden; the numerals stay visible after unlocking.
		m_GrpButtonObj.SetActive(false);

		//謎解情報
		ApplicationController.SaveEventInfoProc(m_EventNo);

		if (m_OnMoveScreenAfterUnlock == true)
		{
			GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
			StartCoroutine(MoveScreen());
		}
	}

	IEnumerator MoveScreen()
	{
		yield return new WaitForSeconds(1.0f);
		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_MoveScreenNo);
	}

	#region ボタン共通処理
	public void OnButton1()
	{
		ButtonProc(0);
	}

	private void ButtonProc(int _buttonNo)
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		ApplicationController.shikakeRomanSuji4Pass[_buttonNo] = CountUpButtonNo(ApplicationController.shikakeRomanSuji4Pass[_buttonNo]);
		m_ButtonImage[_buttonNo].sprite = m_RomanSujiSprite[ApplicationController.shikakeRomanSuji4Pass[_buttonNo]];
	}

	private int CountUpButtonNo(int _buttonNo)
	{
		_buttonNo++;
		// Counting past 11 wraps to 0, so the twelfth sprite is followed by the first.
		if (_buttonNo > 11)
		{
			_buttonNo = 0;
		}
		return _buttonNo;
	}

	public void OnButton2()
	{
		ButtonProc(1);
	}

	public void OnButton3()
	{
		ButtonProc(2);
	}

	public void OnButton4()
	{
		ButtonProc(3);
	}
	#endregion ボタン共通処理
}
