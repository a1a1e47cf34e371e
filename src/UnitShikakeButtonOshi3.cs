/*
 * Runs a three-button combination lock. Pressing a button nudges it, plays a tap sound and appends
 * its number, 1 to 3, to a six-entry buffer of the latest presses; the OK button compares that
 * buffer with m_Ango. Awake resolves the button objects under the RoomController object from the
 * path fields, and MoveEnd reveals the button group and the lock image. A correct code unlocks the
 * lock, saves m_EventNo and can move to another screen after a second.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class UnitShikakeButtonOshi3 : MonoBehaviour {

	public enum Hoko
	{
		forward, back, right, left,
	}
	/// <summary>
	/// Child paths under the object tagged RoomController, resolved once in Awake; a wrong path
	/// makes Find return null and Awake throw.
	/// </summary>
	public string m_Button1Pass;
	public string m_Button2Pass;
	public string m_Button3Pass;
	/// <summary>
	/// Defaults to forward, the first member of Hoko.
	/// </summary>
	public Hoko OsuHoko = new Hoko();
	public int m_EventNo = 0;
	/// <summary>
	/// When set, OK is refused until ApplicationController.eventInfo[m_HintNo] is true, even for a
	/// correct code.
	/// </summary>
	public bool m_OnHint =false;
	public int m_HintNo = 0;
	public bool m_OnMoveScreenAfterUnlock = false;
	public int m_MoveScreenNo = 0;
	/// <summary>
	/// Expected code, one entry per press in press order, with values 1 to 3. Leading zeros match
	/// an untouched buffer, so {0,0,0,1,2,3} opens after pressing buttons 1, 2 and 3 from a cleared
	/// state.
	/// </summary>
	public int[] m_Ango = new int[6];
	/// <summary>
	/// Press distance along the button's own axis; the press moves the button by this amount and
	/// back.
	/// </summary>
	public float m_MoveValue = 0.05f;

	private Vector3 m_OsuHoko;
	private GameObject	m_GrpButtonObj;
	GameObject[]	m_ButtonObj = new GameObject[3];
	/// <summary>
	/// The last six presses, oldest first; 0 means no press was recorded in that slot.
	/// </summary>
	private int[] m_AngoTBL = new int[6];
	/// <summary>
	/// True while a press animation runs; further presses are ignored until it completes.
	/// </summary>
	private bool	m_OnButton;

	//--------------------------------------------
	/// <summary>
	/// 初期化処理
	/// </summary>
	//--------------------------------------------
	void Awake()
	{
		// The button group starts hidden; MoveEnd shows it.
		m_GrpButtonObj = transform.Find("GrpButtonObj").gameObject;
		m_GrpButtonObj.SetActive (false);
		GameObject roomObj = GameObject.FindWithTag ("RoomController");
		m_ButtonObj[0] = roomObj.transform.Find(m_Button1Pass).gameObject;
		m_ButtonObj[1] = roomObj.transform.Find(m_Button2Pass).gameObject;
		m_ButtonObj[2] = roomObj.transform.Find(m_Button3Pass).gameObject;
		// 解錠番号初期化
		ClearAngo();
    }
    //------------------------------------------
    /// <summary>
    /// 解錠番号クリア処理
    /// </summary>
    //------------------------------------------
    void ClearAngo()
	{
        for (int i = 0; i < m_AngoTBL.Length; i++)
        {
			m_AngoTBL[i] = 0;
        }
	}
    //--------------------------------------------
    /// <summary>
    /// スクリーン切替終了処理
    /// </summary>
    //--------------------------------------------
    void MoveEnd()
	{
		//ロック画像表示をOnにする
		GameObject.FindWithTag("UIController").SendMessage("DispLockImage",true);
		//ボタンを表示する
		m_GrpButtonObj.SetActive(true);
	}
	//--------------------------------------------
	/// <summary>
	/// OKボタン押下処理
	/// </summary>
	//--------------------------------------------
	public void OnOKButton()
	{
		//ヒントON ＆ ヒント未取得の時
		if((m_OnHint) && (ApplicationController.eventInfo[m_HintNo] == false))
		{
			// A hint-gated lock refuses input with the lock sound and clears the buffer, so the
			// whole code must be entered again once the hint has been obtained.
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			//入力をクリア
			ClearAngo();
			return;
		}
		//正解番号と一致しているか
		if((m_AngoTBL[0] == m_Ango[0]) && (m_AngoTBL[1] == m_Ango[1]) && (m_AngoTBL[2] == m_Ango[2])
			&& (m_AngoTBL[3] == m_Ango[3]) && (m_AngoTBL[4] == m_Ango[4]) && (m_AngoTBL[5] == m_Ango[5]))
		{
			// 施錠解除
			GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
			// ボタン非表示
			m_GrpButtonObj.SetActive(false);
			// 経験「完了」
			ApplicationController.SaveEventInfoProc (m_EventNo);
			// 施錠解除後にスクリーン移動をするか
			if (m_OnMoveScreenAfterUnlock) {
				// スクリーン移動ボタンを消す
				GameObject.FindWithTag ("PanelWall").SendMessage ("UnDispMoveButton");
				// スクリーン移動処理
				StartCoroutine (MoveScreen ());
			}
		}
		//正解番号と違う
		else
		{
			//入力をクリア
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			ClearAngo();
		}
	}
	//--------------------------------------------
	/// <summary>
	/// スクリーン移動処理
	/// </summary>
	//--------------------------------------------
	IEnumerator MoveScreen()
	{
		// Waits one second after unlocking before asking PanelWall to move to m_MoveScreenNo.
		yield return new WaitForSeconds (1.0f);

		// スクリーン移動
		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton",m_MoveScreenNo);
	}
	//--------------------------------------------
	/// <summary>
	/// ボタン１押下イベント
	/// </summary>
	//--------------------------------------------
	public void OnButton1()
	{
		ButtonProc(0);
    }
    //--------------------------------------------
    /// <summary>
	/// ボタン押下処理
	/// </summary>
	/// <param name="_buttonNo">ボタン番号</param>
	//--------------------------------------------
    void ButtonProc(int _buttonNo)
    {
		if (m_OnButton) {
			return;
		}
		m_OnButton = true;
		// ボタンSE再生
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
		Vector3 orgPos = m_ButtonObj[_buttonNo].transform.localPosition;
		// 動かす
		Vector3 movePos = SetMoveValue(_buttonNo);
		Vector3 newPos;
		// The compound assignment moves the button at once and also stores the moved position. The
		// first 0.05 s tween therefore targets where the button already is, so the visible motion
		// is an immediate jump followed by a 0.05 s return to orgPos.
		newPos = m_ButtonObj[_buttonNo].transform.localPosition += movePos;

		Sequence seq = DOTween.Sequence ();
		seq.Append (m_ButtonObj[_buttonNo].transform.DOLocalMove (newPos, 0.05f));
		seq.Append (m_ButtonObj[_buttonNo].transform.DOLocalMove (orgPos, 0.05f).OnComplete(() => {
			// The digit is recorded only when the return tween completes, about 0.1 s after the
			// tap, and the press lock is released at the same time.
			SetAngo(_buttonNo);
			m_OnButton = false;	
		}));
	}
	//==========================================================================
	// ボタンの押し方によって動かす座標を変える
	//==========================================================================
	Vector3 SetMoveValue(int _buttonNo)
	{
		// Back and left use the negated forward and right axes, and left falls through to default.
		// For example, with m_MoveValue 0.05 and Hoko.back, the offset is forward × -0.05.
		switch (OsuHoko) {
		case Hoko.forward:
			return m_ButtonObj [_buttonNo].transform.forward * m_MoveValue;
		case Hoko.back:
			return m_ButtonObj [_buttonNo].transform.forward * -m_MoveValue;
		case Hoko.right:
			return m_ButtonObj [_buttonNo].transform.right * m_MoveValue;
		default:
			return m_ButtonObj [_buttonNo].transform.right * -m_MoveValue;
		}
	}
    //------------------------------------------
    /// <summary>
    /// 解錠番号入力処理
    /// </summary>
    /// <param name="_buttonNo">ボタン番号</param>
    //------------------------------------------
    void SetAngo(int _buttonNo)
    {
        // Shifts the buffer one place left, dropping the oldest press, then stores buttonNo + 1 at
        // the end. For example, from {0,0,0,0,0,2}, pressing button index 0 gives {0,0,0,0,2,1}.
        for (int i = 0; i < m_AngoTBL.Length - 1; i++){
            m_AngoTBL[i] = m_AngoTBL[i + 1];
        }

		m_AngoTBL[m_AngoTBL.Length - 1] = _buttonNo + 1;
	}

	public void OnButton2()
	{
		ButtonProc (1);
	}
	public void OnButton3()
	{
		ButtonProc (2);
	}
}
