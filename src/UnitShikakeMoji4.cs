/*
 * Runs a four-letter lock: four text labels each show a letter A to Z, up and down buttons step
 * them, and OK compares the labels with the characters of m_Ango. The chosen letter indices live
 * in ApplicationController.shikakeMoji4Pass. Awake and every step redraw a label from that shared
 * array rather than from local state. MoveEnd shows the lock image with the button and text
 * groups. A successful OK saves m_EventNo and can move to another screen after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitShikakeMoji4 : MonoBehaviour
{
	public string m_Ango;	//アンゴ
	public int m_EventNo;	//クリアしたら追加されるイベント番号
	private GameObject m_GrpButtonObj;
	private GameObject m_GrpTextObj;

	/// <summary>
	/// Expected letter for each label, filled in Awake from the first four characters of m_Ango.
	/// </summary>
	private string[] m_CheckAngo = new string[4];

	private readonly string[] m_CharTBL = new string[26] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
	private Text[] m_MojiText = new Text[4];

	//ヒント
	public bool m_OnHint;
	public int m_HintNo;

	//解除後に画面移動
	public bool m_OnMoveScreenAfterUnlock;
	public int m_MoveScreenNo;

	private void Awake()
	{
		m_GrpButtonObj = transform.Find("GrpButtonObj").gameObject;
		m_GrpTextObj = transform.Find("GrpTextObj").gameObject;
		m_GrpButtonObj.SetActive(false);
		m_GrpTextObj.SetActive(false);

		for (int i = 0; i < m_CheckAngo.Length; i++)
		{
			// Substring throws if m_Ango has fewer than four characters. The later check is an
			// ordinal string comparison, so only the uppercase letters in m_CharTBL can ever
			// match.
			m_CheckAngo[i] = m_Ango.Substring(i, 1);//アンゴを一文字ずつわける
		}

		m_MojiText[0] = transform.Find("GrpTextObj/Text1").GetComponent<Text>();
		m_MojiText[1] = transform.Find("GrpTextObj/Text2").GetComponent<Text>();
		m_MojiText[2] = transform.Find("GrpTextObj/Text3").GetComponent<Text>();
		m_MojiText[3] = transform.Find("GrpTextObj/Text4").GetComponent<Text>();

		for (int i = 0; i < m_MojiText.Length; i++)
		{
			// Each stored index from 0 to 25 picks the letter shown, so the labels reflect
			// whatever the shared array already holds.
			m_MojiText[i].text = m_CharTBL[ApplicationController.shikakeMoji4Pass[i]];
		}
	}

	//謎の移動終了
	private void MoveEnd()
	{
		GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);

		m_GrpButtonObj.SetActive(true);
		m_GrpTextObj.SetActive(true);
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

		//謎解判定
		if (m_MojiText[0].text != m_CheckAngo[0] || m_MojiText[1].text != m_CheckAngo[1]
			|| m_MojiText[2].text != m_CheckAngo[2] || m_MojiText[3].text != m_CheckAngo[3])
		{
			//解除できない
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			return;
		}

		//解除
		GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
		// Only the button group is hidden; the letter labels stay visible after unlocking.
		m_GrpButtonObj.SetActive(false);

		//謎解覚えるやで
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

	#region 上下ボタン
	public void OnUpButton1()
	{
		DropUpText(0);
	}

	private void DropUpText(int _textNo)
	{
		PlayShikakeButtonSound();

		// Stepping up past Z wraps round: index 25 becomes 26, which is reset to 0, so the label
		// shows A.
		ApplicationController.shikakeMoji4Pass[_textNo]++;
		if (ApplicationController.shikakeMoji4Pass[_textNo] > 25)
		{
			ApplicationController.shikakeMoji4Pass[_textNo] = 0;
		}

		m_MojiText[_textNo].text = m_CharTBL[ApplicationController.shikakeMoji4Pass[_textNo]];
	}

	private void PlayShikakeButtonSound()
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
	}

	public void OnUpButton2()
	{
		DropUpText(1);
	}

	public void OnUpButton3()
	{
		DropUpText(2);
	}

	public void OnUpButton4()
	{
		DropUpText(3);
	}

	public void OnDownButton1()
	{
		DropDownText(0);
	}

	private void DropDownText(int _textNo)
	{
		PlayShikakeButtonSound();

		ApplicationController.shikakeMoji4Pass[_textNo]--;
		// Stepping down from A gives -1, which wraps to 25, so the label shows Z.
		if (ApplicationController.shikakeMoji4Pass[_textNo] < 0)
		{
			ApplicationController.shikakeMoji4Pass[_textNo] = 25;
		}

		m_MojiText[_textNo].text = m_CharTBL[ApplicationController.shikakeMoji4Pass[_textNo]];
	}

	public void OnDownButton2()
	{
		DropDownText(1);
	}

	public void OnDownButton3()
	{
		DropDownText(2);
	}

	public void OnDownButton4()
	{
		DropDownText(3);
	}
	#endregion 上下ボタン
}
