/*
 * Turns a dial object in 45-degree steps from left and right buttons and unlocks when the last
 * four turns match m_Ango. ButtonProc records each turn in m_AngoTBL and starts an animation.
 * Update then plays that animation on the axis chosen by Type while
 * ApplicationController.onMoveLock is held. OnOKButton needs the hint event when m_OnHint is set,
 * then an exact four-entry match. On success it saves m_EventNo and can move to another screen
 * after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitShikakeKinkoDial : MonoBehaviour
{
	/// <summary>
	/// Local axis the dial turns around; any value other than x or y uses z.
	/// </summary>
	public enum DialAngle
	{
		x,
		y,
		z,
	};

	public string m_DialPass;	//ダイアル
	private GameObject m_GrpButtonObj;
	public string[] m_Ango = new string[4] { "R0", "R0", "L0", "L0" };  //アンゴ
	public DialAngle Type;
	private GameObject m_DialObj;
	private float m_StartKakudo;
	private float m_EndKakudo;

	/// <summary>
	/// Angle for each of the eight dial positions, indexed by m_DialNumber.
	/// </summary>
	public float[] m_KaitenKakudo = new float[8] { 0.0f, -45.0f, -90.0f, -135.0f, -180.0f, -225.0f, -270.0f, -315.0f };
	private bool m_OnKaiten;
	private float m_Timer;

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
		m_GrpButtonObj.SetActive(false);

		m_DialObj = GameObject.FindWithTag("RoomController").transform.Find(m_DialPass).gameObject;
		m_DialObj.transform.localRotation = Quaternion.identity;

		for (int i = 0; i < m_AngoTBL.Length; i++)
		{
			m_AngoTBL[i] = "0";
		}

		m_DialNumber = 0;
		m_DialObj.transform.localRotation = Quaternion.identity;
	}

	//謎の移動終了
	private void MoveEnd()
	{
		GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
		m_GrpButtonObj.SetActive(true);
	}

	void Update()
	{
		if (m_OnKaiten)
		{
			// Scaling by 8 makes the lerp parameter pass 1 after about 0.125 seconds. LerpAngle
			// clamps it and takes the short way round, so going from -315 to 0 turns 45 degrees.
			m_Timer += Time.deltaTime * 8.0f;

			float angle = Mathf.LerpAngle(m_StartKakudo, m_EndKakudo, m_Timer);

			if (Type == DialAngle.x)
			{
				m_DialObj.transform.localEulerAngles = new Vector3(angle, 0.0f, 0.0f);
			}
			else if (Type == DialAngle.y)
			{
				m_DialObj.transform.localEulerAngles = new Vector3(0.0f, angle, 0.0f);
			}
			else
			{
				m_DialObj.transform.localEulerAngles = new Vector3(0.0f, 0.0f, angle);
			}

			if (m_Timer > 1.0f)
			{
				// Ending the turn releases the move lock taken in StartKaitenProc.
				m_OnKaiten = false;
				ApplicationController.onMoveLock = false;
			}
		}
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

		if (m_AngoTBL[0] != m_Ango[0] || m_AngoTBL[1] != m_Ango[1] || m_AngoTBL[2] != m_Ango[2] || m_AngoTBL[3] != m_Ango[3])
		{
			//解除できない
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			return;
		}

		//解除
		GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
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

	public void OnLeftButton()
	{
		ButtonProc(CONST_LEFT, "L");
	}

	int m_DialNumber;
	int m_ButtonStatus;

	const int CONST_LEFT = 1;
	const int CONST_RIGHT = 2;

	/// <summary>
	/// Last four turn runs, oldest first, each stored as a direction letter plus the position where
	/// that run ended; Awake fills every slot with "0".
	/// </summary>
	string[] m_AngoTBL = new string[4];
	private void ButtonProc(int _buttonStatus, string _char)
	{
		// Presses during an animation are ignored, so each turn starts from a settled position.
		if (m_OnKaiten == true)
		{
			return;
		}

		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		//前回タップしたボタンと違う方へ回そうとしたら
		if (m_ButtonStatus != _buttonStatus)
		{
			// A change of direction shifts the record left and drops the oldest run; so does the
			// first press, since m_ButtonStatus starts at 0. Repeated presses one way only
			// overwrite the last slot. E.g. from a fresh dial, R, R, L leaves {"0","0","R2","L1"}.
			for (int i = 0; i < m_AngoTBL.Length - 1; i++)
			{
				m_AngoTBL[i] = m_AngoTBL[i + 1];
			}
		}

		m_ButtonStatus = _buttonStatus;

		m_StartKakudo = m_KaitenKakudo[m_DialNumber];

		// Right steps the index up, wrapping 7 to 0; left steps down, wrapping 0 to 7.
		if (_buttonStatus == CONST_RIGHT)
		{
			m_DialNumber++;
			if (m_DialNumber > 7)
			{
				m_DialNumber = 0;
			}
		}
		else
		{
			m_DialNumber--;
			if (m_DialNumber < 0)
			{
				m_DialNumber = 7;
			}
		}

		m_EndKakudo = m_KaitenKakudo[m_DialNumber];

		m_AngoTBL[m_AngoTBL.Length - 1] = _char + m_DialNumber.ToString();

		StartKaitenProc();
	}

	private void StartKaitenProc()
	{
		ApplicationController.onMoveLock = true;
		m_Timer = 0.0f;
		m_OnKaiten = true;
	}

	public void OnRightButton()
	{
		ButtonProc(CONST_RIGHT, "R");
	}
}
