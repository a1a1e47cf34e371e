/*
 * Runs an abacus-style lock with three rods of five beads each. The beads are found under the
 * object tagged m_Tag by joining m_ObjKyotsuPass with each bead path.
 * ApplicationController.shikakeSoroban5x3Pass holds a count from 0 to 5 for each rod, and the
 * beads are placed from that count. Awake sets them directly, and each tap advances the count and
 * animates one bead, or all five when the count wraps to 0. OK unlocks only when all three counts
 * equal m_Ango.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UnitShikakeSoroban5x3 : MonoBehaviour
{
	public string m_Tag;
	public string m_ObjKyotsuPass;  //3つで共通のやつ
	public string[] m_Obj1Pass = new string[5];
	public string[] m_Obj2Pass = new string[5];
	public string[] m_Obj3Pass = new string[5];
	/// <summary>
	/// Per-bead heights: m_KomaMaePos for a bead not yet counted, m_KomaAtoPos for a counted one.
	/// </summary>
	public float[] m_KomaMaePos = new float[5];	//コマの優先度ごとに指定したポジションに合わせる
	public float[] m_KomaAtoPos = new float[5];   //コマの優先度ごとに指定したポジションに合わせる
	public float m_MoveTime = 0.2f; //動く時間
	public int[] m_Ango = new int[3];

	private GameObject m_GrpButtonObj;
	private GameObject[] m_Obj1 = new GameObject[5];	//1章	0~4の５個
	private GameObject[] m_Obj2 = new GameObject[5];    //2章	0~4の５個
	private GameObject[] m_Obj3 = new GameObject[5];    //3章	0~4の５個

	public int m_EventNo;	//クリアしたら追加されるイベント番号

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

		GameObject controller = GameObject.FindWithTag(m_Tag);
		// One loop covers all three rods and uses the length of m_Obj1Pass for each; the bead
		// arrays hold five entries.
		for (int i = 0; i < m_Obj1Pass.Length; i++)
		{
			m_Obj1[i] = controller.transform.Find(m_ObjKyotsuPass + m_Obj1Pass[i]).gameObject;
			m_Obj2[i] = controller.transform.Find(m_ObjKyotsuPass + m_Obj2Pass[i]).gameObject;
			m_Obj3[i] = controller.transform.Find(m_ObjKyotsuPass + m_Obj3Pass[i]).gameObject;

			//今の数にコマを合わせる
			SetKomaPos(0, i, m_Obj1[i]);
			SetKomaPos(1, i, m_Obj2[i]);
			SetKomaPos(2, i, m_Obj3[i]);
		}
	}

	//数より前のコマは後ろの位置、残りは前の位置に置く
	private void SetKomaPos(int _buttonNo, int _komaNo, GameObject _obj)
	{
		Vector3 pos = _obj.transform.localPosition;
		// Beads whose index is below the rod's count sit at the counted height and the rest at the
		// uncounted one. E.g. count 2 puts beads 0 and 1 at m_KomaAtoPos and beads 2 to 4 at
		// m_KomaMaePos.
		pos.y = (_komaNo < ApplicationController.shikakeSoroban5x3Pass[_buttonNo]) ? m_KomaAtoPos[_komaNo] : m_KomaMaePos[_komaNo];
		_obj.transform.localPosition = pos;
	}

	//謎の移動終了
	private void MoveEnd()
	{
		GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
		m_GrpButtonObj.SetActive(true);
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

		if (ApplicationController.shikakeSoroban5x3Pass[0] != m_Ango[0] ||
			ApplicationController.shikakeSoroban5x3Pass[1] != m_Ango[1] ||
			ApplicationController.shikakeSoroban5x3Pass[2] != m_Ango[2])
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

	#region ボタン共通処理
	public void OnButton1()
	{
		ButtonProc(0, m_Obj1);
	}

	private void ButtonProc(int _buttonNo, GameObject[] _obj)
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		ApplicationController.shikakeSoroban5x3Pass[_buttonNo] = CountUpPassNo(ApplicationController.shikakeSoroban5x3Pass[_buttonNo]);
		SetObj(_buttonNo, _obj);
	}

	private int CountUpPassNo(int _passNo)
	{
		_passNo++;
		// Counts run from 0 to 5, one step per bead, and a tap at 5 wraps back to 0.
		if (_passNo > 5)
		{
			_passNo = 0;
		}

		return _passNo;
	}

	private void SetObj(int _buttonNo, GameObject[] _obj)
	{
		// A count of 0 means the rod has just wrapped, so all five beads slide back together in
		// one joined sequence.
		if (ApplicationController.shikakeSoroban5x3Pass[_buttonNo] == 0)
		{
			Sequence mySequence = DOTween.Sequence();
			mySequence.Append(_obj[0].transform.DOLocalMoveY(m_KomaMaePos[0], m_MoveTime, false));
			mySequence.Join(_obj[1].transform.DOLocalMoveY(m_KomaMaePos[1], m_MoveTime, false));
			mySequence.Join(_obj[2].transform.DOLocalMoveY(m_KomaMaePos[2], m_MoveTime, false));
			mySequence.Join(_obj[3].transform.DOLocalMoveY(m_KomaMaePos[3], m_MoveTime, false));
			mySequence.Join(_obj[4].transform.DOLocalMoveY(m_KomaMaePos[4], m_MoveTime, false));
		}
		else
		{
			// Otherwise only the bead just counted moves. Going from 2 to 3 moves bead 2 to its
			// counted height and leaves the earlier beads where they are.
			int TapNo = ApplicationController.shikakeSoroban5x3Pass[_buttonNo] - 1;
			_obj[TapNo].transform.DOLocalMoveY(m_KomaAtoPos[TapNo], m_MoveTime, false);
		}
	}

	public void OnButton2()
	{
		ButtonProc(1, m_Obj2);
	}

	public void OnButton3()
	{
		ButtonProc(2, m_Obj3);
	}
	#endregion ボタン共通処理
}
