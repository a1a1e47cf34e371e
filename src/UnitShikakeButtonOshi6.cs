/*
 * Runs a six-button push-combination lock on the same pattern. Presses on six scene buttons, found
 * under the RoomController object, are animated and appended to a six-slot history. The OK button
 * checks that history against m_Ango. A single event number can be required first. On success the
 * event is saved and the screen may change after one second; on failure a sound plays and the
 * history is cleared. The input group is hidden in Awake and shown by MoveEnd.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class UnitShikakeButtonOshi6 : MonoBehaviour
{
    /// <summary>
    /// Axis of the button's own transform along which it is pushed; any value other than forward,
    /// back or right is treated as left.
    /// </summary>
    public enum Hoko
    {
        forward,
        back,
        right,
        left
    }

    public string m_Button1Pass;
    public string m_Button2Pass;
    public string m_Button3Pass;
    public string m_Button4Pass;
    public string m_Button5Pass;
    public string m_Button6Pass;

    /// <summary>
    /// Expected presses written as 1 to 6; only its first six entries are compared.
    /// </summary>
    public int[] m_Ango = new int[6];

    public Hoko OsuHoko;

    private GameObject[] m_ButtonObj = new GameObject[6];   //テーブル側の６つのボタンオブジェクト

    private GameObject m_GrpButtonObj;

    /// <summary>
    /// Fixed six-slot window of the latest presses, oldest first; 0 marks a slot not filled since
    /// the last clear.
    /// </summary>
    private int[] m_AngoTBL = new int[6];

    private bool m_OnButton;

    public float m_MoveValue = 0.05f;

    private Vector3 m_OsuHoko;

    public int m_EventNo;

    public bool m_OnHint;

    public int m_HintNo;

    public bool m_OnMoveScreenAfterUnlock;

    public int m_MoveScreenNo;

    private void Awake()
    {
        m_GrpButtonObj = gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject fvarRoomController = GameObject.FindWithTag("RoomController");
        m_ButtonObj[0] = fvarRoomController.transform.Find(m_Button1Pass).gameObject;
        m_ButtonObj[1] = fvarRoomController.transform.Find(m_Button2Pass).gameObject;
        m_ButtonObj[2] = fvarRoomController.transform.Find(m_Button3Pass).gameObject;
        m_ButtonObj[3] = fvarRoomController.transform.Find(m_Button4Pass).gameObject;
        m_ButtonObj[4] = fvarRoomController.transform.Find(m_Button5Pass).gameObject;
        m_ButtonObj[5] = fvarRoomController.transform.Find(m_Button6Pass).gameObject;

        ClearAngo();
    }

    private void ClearAngo()
    {
        for (int ii = 0; ii < m_AngoTBL.Length; ii++)
        {
            m_AngoTBL[ii] = 0;
        }
    }

    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);

        // ボタングループを表示
        m_GrpButtonObj.SetActive(true);
    }

    public void OnOKButton()
    {
        if (m_OnHint == true)
        {
            // A required event that is not yet set counts as a failed attempt and wipes the
            // entered presses.
            if (ApplicationController.eventInfo[m_HintNo] == false)
            {
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                ClearAngo();
                return;
            }
        }

        // Only the latest six presses count, so extra presses before the right sequence do not
        // spoil it.
        if (m_AngoTBL[0] == m_Ango[0] && m_AngoTBL[1] == m_Ango[1] && m_AngoTBL[2] == m_Ango[2] && m_AngoTBL[3] == m_Ango[3] && m_AngoTBL[4] == m_Ango[4] && m_AngoTBL[5] == m_Ango[5])
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");

            // ボタングループを非表示にする
            m_GrpButtonObj.SetActive(false);

            // The window is not cleared after success.
            ApplicationController.SaveEventInfoProc(m_EventNo);

            if (m_OnMoveScreenAfterUnlock == true)
            {
                GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
                StartCoroutine(MoveScreen());
            }
        }
        else
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            ClearAngo();
        }
    }


    IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1.0f);

        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_MoveScreenNo);
    }


    public void OnButton1()
    {
        ButtonProc(0);
    }

    private void ButtonProc(int _buttonNo)
    {
        // Ignores presses until the current push-and-return tween has finished.
        if (m_OnButton == true)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // ボタンを動かす準備として現在の位置を取得
        Vector3 fvarPos = m_ButtonObj[_buttonNo].transform.localPosition;

        // ボタンの移動値を求める
        Vector3 fvarIdo = SetMoveValue(_buttonNo);

        // ボタンを移動させる
        m_ButtonObj[_buttonNo].transform.localPosition += fvarIdo;
        Vector3 fvarEndPos = m_ButtonObj[_buttonNo].transform.localPosition;
        var s = DOTween.Sequence();
        s.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(fvarEndPos, 0.05f, false));
        // The press enters the window only once the button has returned, about 0.1 s later, which
        // also releases the guard.
        s.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(fvarPos, 0.05f, false).OnComplete(() =>
        {
            // 配列制御
            SetAngo(_buttonNo);
            m_OnButton = false;
        }));
    }


    private Vector3 SetMoveValue(int _buttonNo)
    {
        switch (OsuHoko)
        {
            case Hoko.forward:
                return m_ButtonObj[_buttonNo].transform.forward * m_MoveValue;
            case Hoko.back:
                return m_ButtonObj[_buttonNo].transform.forward * -m_MoveValue;
            case Hoko.right:
                return m_ButtonObj[_buttonNo].transform.right * m_MoveValue;
            default:
                return m_ButtonObj[_buttonNo].transform.right * -m_MoveValue;
        }
    }

    private void SetAngo(int _buttonNo)
    {
        // Drops the oldest entry by shifting left, then stores the button number plus one at the
        // end; for example {0,0,0,0,0,1} plus the sixth button gives {0,0,0,0,1,6}.
        for (int ii = 0; ii < m_AngoTBL.Length - 1; ii++)
        {
            m_AngoTBL[ii] = m_AngoTBL[ii + 1];
        }

        // 今回のID番号を代入する
        m_AngoTBL[m_AngoTBL.Length - 1] = _buttonNo + 1;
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

    public void OnButton6()
    {
        ButtonProc(5);
    }
}
