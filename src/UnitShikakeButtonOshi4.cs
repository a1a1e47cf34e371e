/*
 * Runs a push-button combination lock. Four scene buttons are looked up under the RoomController
 * object. Each press nudges a button along a chosen axis, springs it back, and then appends its
 * number to a sliding history of the latest presses. The OK button compares that history with
 * m_Ango, first checking that the required events are set if m_OnHint is on. Success saves the
 * event and may delete an item and change screen; failure plays a sound and empties the history.
 * The button group is hidden in Awake and shown again by MoveEnd, which also tells the
 * UIController to show the lock image.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class UnitShikakeButtonOshi4 : MonoBehaviour
{
    /// <summary>
    /// Selects which of the pressed button's own transform axes SetMoveValue pushes along, and with
    /// which sign; any value not matched earlier in the switch falls through to down.
    /// </summary>
    public enum Hoko
    {
        forward,        // Z+
        back,           // Z-
        right,          // X+
        left,           // X-
        up,             // Y+
        down            // Y-
    }

    /// <summary>
    /// Child paths under the RoomController object, resolved once in Awake; a path that finds
    /// nothing makes the .gameObject access there throw.
    /// </summary>
    [SerializeField] private string m_Button1Pass, m_Button2Pass, m_Button3Pass, m_Button4Pass;                                             // テーブル側の４つのボタンオブジェクトのパスを代入しておく
    public Hoko OsuHoko;                                                                                                                    // ボタンを押した時に移動する方向を指定するENUM
    [SerializeField] private int m_EventNo;                                                                                                 // 解除後に（SaveEventInfo）に渡す値を代入しておく
    [SerializeField] private bool m_OnHint;                                                                                                 // ヒントのイベントが成立していることを解除の条件にする
    [SerializeField] private bool m_OnMoveScreenAfterUnlock;                                                                                // 解除成功した場合に画面移動を許可
    [SerializeField] private int m_MoveScreenNo;                                                                                            // 解除に成功した後に移動する先の画面番号
    [SerializeField] private bool m_OnDeleteItem;                                                                                           // 解除成功時にアイテムを削除
    [SerializeField] private int m_DeleteItemNo;                                                                                            // 解除成功時に削除するアイテムの番号
    /// <summary>
    /// Expected press history, compared slot by slot with m_AngoTBL; entries use 1 to 4 for buttons
    /// one to four, and its length sets how many recent presses are kept.
    /// </summary>
    [SerializeField] private int[] m_Ango = new int[6];                                                                                     // 押すボタンの順番の配列を代入しておく
    [SerializeField] private float m_MoveValue = 0.05f;                                                                                     // 全ての鍵を共通　一回の移動幅
    /// <summary>
    /// Every listed event number must already be set in ApplicationController.eventInfo when
    /// m_OnHint is on; an empty array passes the check.
    /// </summary>
    [SerializeField] private int[] m_HintNo = new int[1];                                                                                   // ヒントの条件となるイベント番号を配列で代入しておく
    private Vector3 m_OsuHoko;
    private GameObject[] m_ButtonObj = new GameObject[4];                                                                                   // テーブル側の４つのボタンオブジェクトを代入する配列
    private GameObject m_GrpButtonObj;                                                                                                      // 解除方向ボタングループオブジェクト
    private bool m_OnButton;                                                                                                                // ボタンの二度押し防止
    /// <summary>
    /// Sliding window of the latest presses, oldest first; a 0 marks a slot not filled since the
    /// last clear.
    /// </summary>
    private int[] m_AngoTBL;                                                                                                                // どのボタンを何回押したかを記録しておく配列

    /// <summary>
    /// 全ての初期化処理
    /// </summary>
    private void Awake()
    {
        // ボタングループのオブジェクトを取得し、非表示にしておく
        m_GrpButtonObj = gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        // テーブル側の４つのボタンオブジェクトを取得
        GameObject fvarRoomController = GameObject.FindWithTag("RoomController");
        m_ButtonObj[0] = fvarRoomController.transform.Find(m_Button1Pass).gameObject;
        m_ButtonObj[1] = fvarRoomController.transform.Find(m_Button2Pass).gameObject;
        m_ButtonObj[2] = fvarRoomController.transform.Find(m_Button3Pass).gameObject;
        m_ButtonObj[3] = fvarRoomController.transform.Find(m_Button4Pass).gameObject;

        // 押したボタンを記録しておくための配列を作成
        m_AngoTBL = new int[m_Ango.Length];
        ClearAngo();
    }

    /// <summary>
    /// m_AngoTBL配列をクリアする
    /// </summary>
    private void ClearAngo()
    {
        for (int ii = 0; ii < m_AngoTBL.Length; ii++)
        {
            m_AngoTBL[ii] = 0;
        }
    }

    /// <summary>
    /// 移動終了のメッセージを受けて
    /// 解除ゲージを表示
    /// </summary>
    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);

        // ボタングループを表示
        m_GrpButtonObj.SetActive(true);
    }

    /// <summary>
    /// 解除側のOKボタンが押された時
    /// 押したボタンの順番が正しいものであるか照合し、
    /// 解除に失敗した場合は音声を鳴らして、管理配列をクリア
    /// 解除に成功した場合は
    /// 解除側のボタンを非表示にして
    /// UIControllerの解除ゲージをアンロック状態にし
    /// ApplicationControllerにイベントの成功を保存する
    /// </summary>
    public void OnOKButton()
    {
        // ヒントの条件が設定されている時の処理
        if (m_OnHint == true)
        {
            // 配列内のイベント番号を使って照合
            if (CheckHint() == false)
            {
                // A missing hint counts as a wrong attempt, so the presses entered so far are
                // thrown away as well.
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                ClearAngo();
                return;
            }
        }

        // 配列の２種類の値が等しいかどうか
        if (CheckAngo())
        {
            // 解除ゲージをアンロック状態の色に戻す
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");

            // ボタングループを非表示にする
            m_GrpButtonObj.SetActive(false);

            // After success the window is left as it is; it is cleared only on a failed attempt.
            ApplicationController.SaveEventInfoProc(m_EventNo);

            if (m_OnDeleteItem == true)
            {
                GameObject.FindWithTag("ItemController").SendMessage("DeleteItem", m_DeleteItemNo);
            }

            if (m_OnMoveScreenAfterUnlock == true)
            {
                GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
                // The move buttons are hidden at once, while the screen change itself waits one
                // second in the coroutine.
                StartCoroutine(MoveScreen());
            }
        }
        else
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            ClearAngo();
        }
    }

    /// <summary>
    /// 正しい配列かどうか
    /// </summary>
    /// <returns></returns>
    private bool CheckAngo()
    {
        bool fvarResult = true;

        // Stops at the first mismatch. Example: answer {1,2,3,4,1,2}; after presses 4,1,2,3,4,1,2
        // the window holds {1,2,3,4,1,2} because the first 4 was pushed out, so the check passes.
        for (int ii = 0; ii < m_Ango.Length; ii++)
        {
            if (m_AngoTBL[ii] != m_Ango[ii])
            {
                fvarResult = false;
                break;
            }
        }

        return fvarResult;
    }

    /// <summary>
    /// 指定されたイベントが成立しているかどうか
    /// </summary>
    /// <returns></returns>
    private bool CheckHint()
    {
        bool fvarResult = true;

        for (int ii = 0; ii < m_HintNo.Length; ii++)
        {
            // Each configured number is used directly as an index into eventInfo, so every one
            // must be a valid index there.
            if (ApplicationController.eventInfo[m_HintNo[ii]] == false)
            {
                fvarResult = false;
                break;
            }
        }

        return fvarResult;
    }

    /// <summary>
    /// 1秒待ってから画面を移動するコルーチン
    /// </summary>
    /// <returns></returns>
    IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1.0f);

        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_MoveScreenNo);
    }

    /// <summary>
    /// 一つ目のボタンに送るサインに対応
    /// </summary>
    public void OnButton1()
    {
        ButtonProc(0);
    }

    /// <summary>
    /// 1から4のサインが送ってくる値を処理する
    /// </summary>
    /// <param name="_buttonNo"></param>
    private void ButtonProc(int _buttonNo)
    {
        // Presses that arrive while an earlier press is still animating are ignored and never
        // recorded.
        if (m_OnButton == true)
        {
            return;
        }

        m_OnButton = true;

        // SE
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // ボタンを動かす準備として現在の位置を取得
        Vector3 fvarPos = m_ButtonObj[_buttonNo].transform.localPosition;

        // ボタンの移動値を求める
        Vector3 fvarIdo = SetMoveValue(_buttonNo);

        // ボタンを移動させる
        m_ButtonObj[_buttonNo].transform.localPosition += fvarIdo;
        // The button has already been moved to the pushed position, so the first tween holds it
        // there for 0.05 s and the second returns it to the saved position in another 0.05 s.
        Vector3 fvarEndPos = m_ButtonObj[_buttonNo].transform.localPosition;
        Sequence s = DOTween.Sequence();
        s.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(fvarEndPos, 0.05f, false));
        // The press is recorded only when the return tween completes, about 0.1 s after the press,
        // and only then is the next press accepted.
        s.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(fvarPos, 0.05f, false).OnComplete(() =>
        {
            // 配列制御
            SetAngo(_buttonNo);
            m_OnButton = false;
        }));
    }

    /// <summary>
    /// ボタンを移動させる移動値を決めて返す関数
    /// </summary>
    /// <param name="_buttonNo"></param>
    /// <returns></returns>
    private Vector3 SetMoveValue(int _buttonNo)
    {
        // The offset follows the button's own axes, so a rotated button is pushed along its
        // facing; for example, back with m_MoveValue 0.05 gives -0.05 along its forward vector.
        switch (OsuHoko)
        {
            case Hoko.forward:
                return m_ButtonObj[_buttonNo].transform.forward * m_MoveValue;
            case Hoko.back:
                return m_ButtonObj[_buttonNo].transform.forward * -m_MoveValue;
            case Hoko.right:
                return m_ButtonObj[_buttonNo].transform.right * m_MoveValue;
            case Hoko.left:
                return m_ButtonObj[_buttonNo].transform.right * -m_MoveValue;
            case Hoko.up:
                return m_ButtonObj[_buttonNo].transform.up * m_MoveValue;
            default:
                return m_ButtonObj[_buttonNo].transform.up * -m_MoveValue;
        }
    }

    /// <summary>
    /// ボタンの状態を配列に記録しておく
    /// </summary>
    /// <param name="_buttonNo"></param>
    private void SetAngo(int _buttonNo)
    {
        // Shifts every entry one slot toward the front, dropping the oldest. Example with six
        // slots: {0,0,0,1,2,3} plus button index 3 becomes {0,0,1,2,3,4}.
        for (int ii = 0; ii < m_AngoTBL.Length - 1; ii++)
        {
            m_AngoTBL[ii] = m_AngoTBL[ii + 1];
        }

        // 今回のID番号を代入する
        m_AngoTBL[m_AngoTBL.Length - 1] = _buttonNo + 1;
    }

    /// <summary>
    /// 二つ目のボタンに送るサインに対応
    /// </summary>
    public void OnButton2()
    {
        ButtonProc(1);
    }

    /// <summary>
    /// 三つ目のボタンに送るサインに対応
    /// </summary>
    public void OnButton3()
    {
        ButtonProc(2);
    }

    /// <summary>
    /// 四つ目のボタンに送るサインに対応
    /// </summary>
    public void OnButton4()
    {
        ButtonProc(3);
    }
}
