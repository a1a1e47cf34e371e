/*
 * Runs a five-piece rearranging lock: tapping a slot button lifts the piece in that slot, and
 * tapping another slot swaps the two pieces with DOTween animations.
 * ApplicationController.shikakeNarabikae5Pass maps each slot to the piece number it holds, and OK
 * unlocks only when every slot matches m_Ango. A swap runs as a chain: ChangeObjectPosition raises
 * and exchanges the pieces, MoveDownProc lowers them, and ChangeShikakePass swaps the array
 * entries and frees input. m_OnButton blocks new taps until the last callback of each chain clears
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UnitShikakeNarabikae5 : MonoBehaviour
{
	public string m_NarabikaeObj1Pass;	//並変えオブジェクト
	public string m_NarabikaeObj2Pass;	//並変えオブジェクト
	public string m_NarabikaeObj3Pass;	//並変えオブジェクト
	public string m_NarabikaeObj4Pass;	//並変えオブジェクト
	public string m_NarabikaeObj5Pass;	//並変えオブジェクト
	/// <summary>
	/// Piece number expected in each slot, compared against the shared slot-to-piece array.
	/// </summary>
	public int[] m_Ango = new int[5];  //アンゴ （0~4）
	public float m_PickUpMoveValue = 0.05f;	//持ち上げ幅

	private GameObject m_GrpButtonObj;
	private GameObject[] m_NarabikaeObj = new GameObject[5];
	public int m_EventNo;	//クリアしたら追加されるイベント番号

	//ヒント
	public bool m_OnHint;
	public int m_HintNo;

	//解除後に画面移動
	public bool m_OnMoveScreenAfterUnlock;
	public int m_MoveScreenNo;

	/// <summary>
	/// Set for the whole of any lift, drop or swap animation, so taps cannot start a second one.
	/// </summary>
	private bool m_OnButton;
	private int m_PickUpObjNo;  //持ち上げてるコマ

	/// <summary>
	/// Marker for no lifted piece; it lies outside the piece numbers 0 to 4.
	/// </summary>
	private const int PICK_UP_NASHI = 9;

	private void Awake()
	{
		m_GrpButtonObj = transform.Find("GrpButtonObj").gameObject;
		m_GrpButtonObj.SetActive(false);

		GameObject controller = GameObject.FindWithTag("RoomController");
		m_NarabikaeObj[0] = controller.transform.Find(m_NarabikaeObj1Pass).gameObject;
		m_NarabikaeObj[1] = controller.transform.Find(m_NarabikaeObj2Pass).gameObject;
		m_NarabikaeObj[2] = controller.transform.Find(m_NarabikaeObj3Pass).gameObject;
		m_NarabikaeObj[3] = controller.transform.Find(m_NarabikaeObj4Pass).gameObject;
		m_NarabikaeObj[4] = controller.transform.Find(m_NarabikaeObj5Pass).gameObject;
	}

	void OnEnable()
	{
		// Each enable starts with nothing lifted.
		m_PickUpObjNo = PICK_UP_NASHI;
	}

	//謎の移動終了
	private void MoveEnd()
	{
		GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
		m_GrpButtonObj.SetActive(true);
	}

	void OnDestroy()
	{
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

		if (ApplicationController.shikakeNarabikae5Pass[0] != m_Ango[0] ||
			ApplicationController.shikakeNarabikae5Pass[1] != m_Ango[1] ||
			ApplicationController.shikakeNarabikae5Pass[2] != m_Ango[2] ||
			ApplicationController.shikakeNarabikae5Pass[3] != m_Ango[3] ||
			ApplicationController.shikakeNarabikae5Pass[4] != m_Ango[4])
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
		ButtonProc(0);
	}

	private void ButtonProc(int _buttonNo)
	{
		if (m_OnButton == true)
		{
			return;
		}

		m_OnButton = true;

		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		if (m_PickUpObjNo == PICK_UP_NASHI)
		{
			// The slot's entry names the piece, so the lifted piece is tracked by piece number,
			// not by slot.
			m_PickUpObjNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];
			float y = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition.y;
			y += m_PickUpMoveValue;
			m_NarabikaeObj[m_PickUpObjNo].transform.DOLocalMoveY(y, 0.2f, false).OnComplete(() =>
			{
				m_OnButton = false;
			});
		}
		else
		{
			int objNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];

			// Tapping the lifted piece's own slot lowers it by the same amount and clears the
			// selection.
			if (objNo == m_PickUpObjNo)
			{
				float y = m_NarabikaeObj[objNo].transform.localPosition.y;
				y -= m_PickUpMoveValue;

				m_NarabikaeObj[objNo].transform.DOLocalMoveY(y, 0.2f, false).OnComplete(() =>
				{
					m_PickUpObjNo = PICK_UP_NASHI;
					m_OnButton = false;
				});
			}
			else
			{
				ChangeObjectPosition(_buttonNo);
			}
		}
	}


	Vector3 pickUpObjToPos;
	Vector3 tapObjToPos;

	void ChangeObjectPosition(int _buttonNo)
	{
		int tapObjNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];

		Sequence mySequence = DOTween.Sequence();

		// The tapped piece rises twice the lift height so it passes above the piece that is
		// already lifted.
		float y = m_NarabikaeObj[tapObjNo].transform.localPosition.y;
		y += m_PickUpMoveValue * 2.0f;
		// The swap targets are read only after the rise finishes. Each piece takes the other's
		// position but keeps its own current height.
		mySequence.Append(m_NarabikaeObj[tapObjNo].transform.DOLocalMoveY(y, 0.2f, false).OnComplete(() =>
		{
			//位置を入れ替える
			//向こうは
			pickUpObjToPos = m_NarabikaeObj[tapObjNo].transform.localPosition;
			pickUpObjToPos.y = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition.y;

			//こっちは
			tapObjToPos = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition;
			tapObjToPos.y = m_NarabikaeObj[tapObjNo].transform.localPosition.y;

			mySequence.Append(m_NarabikaeObj[tapObjNo].transform.DOLocalMove(tapObjToPos, 0.2f, false));
			mySequence.Join(m_NarabikaeObj[m_PickUpObjNo].transform.DOLocalMove(pickUpObjToPos, 0.2f, false).OnComplete(() =>
			{
				//持ち上げてるのを下げる処理
				MoveDownProc(_buttonNo);
			}));
		}));
	}

	private void MoveDownProc(int _buttonNo)
	{
		// The shared array is still unswapped at this point, so this slot still yields the tapped
		// piece.
		int tapObjNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];

		float removeY = m_NarabikaeObj[tapObjNo].transform.localPosition.y;
		// The tapped piece drops two lift heights and the held piece one, which returns both to
		// their starting height.
		removeY -= m_PickUpMoveValue * 2.0f;
		float removePickUpY = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition.y;
		removePickUpY -= m_PickUpMoveValue;

		Sequence mySequence = DOTween.Sequence();
		mySequence.Append(m_NarabikaeObj[tapObjNo].transform.DOLocalMoveY(removeY, 0.2f, false));
		mySequence.Join(m_NarabikaeObj[m_PickUpObjNo].transform.DOLocalMoveY(removePickUpY, 0.2f, false).OnComplete(() =>
		{
			ChangeShikakePass(_buttonNo);
		}));
	}

	private void ChangeShikakePass(int _buttonNo)
	{
		int exchangeNo = 0;
		// Finds the slot holding the lifted piece, then swaps that entry with the tapped slot's
		// entry. E.g. with {0,1,2,3,4}, lifting slot 2 and then tapping slot 4 gives {0,1,4,3,2}.
		for (int i = 0; i < ApplicationController.shikakeNarabikae5Pass.Length; i++)
		{
			if (ApplicationController.shikakeNarabikae5Pass[i] == m_PickUpObjNo)
			{
				exchangeNo = i;
				break;
			}
		}

		int buttonPassNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];
		ApplicationController.shikakeNarabikae5Pass[_buttonNo] = ApplicationController.shikakeNarabikae5Pass[exchangeNo];
		ApplicationController.shikakeNarabikae5Pass[exchangeNo] = buttonPassNo;
		// The selection and the input lock are cleared only here, after the array swap, so the
		// array and the piece positions stay in step.
		m_PickUpObjNo = PICK_UP_NASHI;
		m_OnButton = false;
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

	public void OnButton5()
	{
		ButtonProc(4);
	}
	#endregion ボタン共通処理
}
