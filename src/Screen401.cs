/*
 * Turns four head-and-arm pairs in the room through a repeating cycle of tilt angles, one pair per
 * screen button. Each OnButtonN passes a fixed index from 0 to 3 to ButtonProc. ButtonProc
 * advances that pair's step in the shared ApplicationController.shikakePacknPass array and tweens
 * both objects to the matching angle. Awake must run before any button press so that the object
 * arrays are filled.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;

public class Screen401 : MonoBehaviour
{
	/// <summary>
	/// This flag is shared by all four buttons. While any pair is turning, every button press is
	/// ignored until the arm tween finishes.
	/// </summary>
	private bool m_OnButton;
	private GameObject[] m_AtamaObj = new GameObject[4];
	private GameObject[] m_UdeObj = new GameObject[4];
	/// <summary>
	/// These are X angles indexed by step. Steps 1 and 3 share -25, so the cycle goes 0, -25, -50,
	/// back to -25, then 0.
	/// </summary>
	private readonly Vector3[] m_Kakudo = new Vector3[] {
		new Vector3(0f, 0f, 0f),
		new Vector3(-25f, 0f, 0f),
      	new Vector3(-50f, 0f, 0f),
		new Vector3(-25f, 0f, 0f)};
    //=========================================================
    // 初期化処理
    //=========================================================
	private void Awake()
	{
		GameObject _roomController = GameObject.FindWithTag("RoomController");
        m_AtamaObj[0] = _roomController.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama1").gameObject;
        m_AtamaObj[1] = _roomController.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama2").gameObject;
        m_AtamaObj[2] = _roomController.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama3").gameObject;
        m_AtamaObj[3] = _roomController.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama4").gameObject;
        m_UdeObj[0] = _roomController.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude1").gameObject;
        m_UdeObj[1] = _roomController.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude2").gameObject;
        m_UdeObj[2] = _roomController.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude3").gameObject;
        m_UdeObj[3] = _roomController.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude4").gameObject;
	}
    //=========================================================
    // ボタン処理
    //=========================================================
    public void OnButton1()
    {
        ButtonProc(0);
    }
	//=========================================================
	// ボタン処理
	//=========================================================
	private void ButtonProc(int _buttonNo)
	{
		if (m_OnButton)
			return;

		m_OnButton = true;

		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		// Steps wrap 0→1→2→3→0. For example, a stored 3 becomes 4, is reset to 0, and the pair
		// rotates back to 0 degrees.
		ApplicationController.shikakePacknPass[_buttonNo]++;
		if (ApplicationController.shikakePacknPass[_buttonNo] > 3)
			ApplicationController.shikakePacknPass[_buttonNo] = 0;

		var _seq = DOTween.Sequence();
		_seq.Append(m_AtamaObj[_buttonNo].transform.DORotate(m_Kakudo[ApplicationController.shikakePacknPass[_buttonNo]], 0.15f, RotateMode.Fast));
		// Join runs the arm tween alongside the head tween, and both last 0.15s. Clearing the lock
		// when the arm finishes therefore releases input once the whole pair has stopped.
		_seq.Join(m_UdeObj[_buttonNo].transform.DORotate(m_Kakudo[ApplicationController.shikakePacknPass[_buttonNo]], 0.15f, RotateMode.Fast).OnComplete(() => {
			m_OnButton = false;
		}));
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
}
