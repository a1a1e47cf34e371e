/*
 * Runs a left/right sequence lock with no animated scene objects. Each left or right press plays a
 * tap sound and appends 1 or 2 to a seven-slot history of the latest presses. The OK button
 * compares that history with m_Ango, optionally after checking that one event is already set.
 * Success saves the event and may change screen one second later; failure plays a sound and clears
 * the history. The input group is hidden in Awake and shown by MoveEnd.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class UnitShikakeButtonOshiLR : MonoBehaviour
{
    public int m_EventNo;                                                           //解除した時にApplicationControllerに渡すイベントNo
    public bool m_OnHint;                                                           //ヒント有りの場合はtrue
    public int m_HintNo;                                                            //必要なヒントのNo
    public bool m_OnMoveScreenAfterUnlock;                                          //解除後に画面転移があった場合はtrue
    public int m_MoveScreenNo;

    private GameObject m_GrpButtonObj;                                              //ボタンモジュールを格納してまとめて非表示対応
    private bool m_OnButton;                                                        //ボタンをクリックした直後かどうか

    /// <summary>
    /// These are the values written into the history for each side, so m_Ango must use the same 1
    /// and 2.
    /// </summary>
    private const int CONST_LEFT = 1;
    private const int CONST_RIGHT = 2;
    [Header("解答の指定は 左:1 と 右:2")]
    public int[] m_Ango = new int[7];                                               // 鍵解除の条件となるボタンの順番の配列
    /// <summary>
    /// Seven slots, oldest first, with 0 where nothing has been entered since the last clear;
    /// compared index by index with the first seven m_Ango entries.
    /// </summary>
    private int[] m_AngoTBL = new int[7];

    private void Awake()
    {
        m_GrpButtonObj = gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        ClearAngo();
    }
    private void ClearAngo()
    {
        for (int ii = 0; ii < m_AngoTBL.Length; ii++)
        {
            m_AngoTBL[ii] = 0;
        }
    }

    /// <summary>
	/// 解除ゲージとボタングループを表示する
	/// </summary>
	private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);

        // ボタングループを表示
        m_GrpButtonObj.SetActive(true);
    }

    /// <summary>
    /// OKボタンを押下イベント
    /// 今入力している順番が等しいかどうかを確認し、
    /// 解除に成功した場合はイベントを保存し、必要なら画面を移動する
    /// </summary>
    public void OnOKButton()
    {
        // ヒントの条件が設定されている時の処理
        if (m_OnHint == true)
        {
            // ヒントの条件を満たしていない場合は失敗として終了
            if (ApplicationController.eventInfo[m_HintNo] == false)
            {
                // 失敗の音を鳴らして管理配列をクリア
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                ClearAngo();
                return;
            }
        }


        // All seven slots must match, so the answer is the last seven presses; earlier presses
        // have already been shifted out.
        if (m_AngoTBL[0] == m_Ango[0] && m_AngoTBL[1] == m_Ango[1]
            && m_AngoTBL[2] == m_Ango[2] && m_AngoTBL[3] == m_Ango[3]
            && m_AngoTBL[4] == m_Ango[4] && m_AngoTBL[5] == m_Ango[5]
            && m_AngoTBL[6] == m_Ango[6])
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");

            // ボタングループを非表示にする
            m_GrpButtonObj.SetActive(false);

            ApplicationController.SaveEventInfoProc(m_EventNo);

            if (m_OnMoveScreenAfterUnlock == true)
            {
                GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
                StartCoroutine(MoveScreen());
            }
        }
        else
        {
            // 失敗の音を鳴らして管理配列をクリア
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            ClearAngo();
        }
    }

    IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1.0f);

        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_MoveScreenNo);
    }

    public void OnLeftButton()
    {
        ButtonProc(CONST_LEFT);
    }

    /// <summary>
    /// 左右のボタンが送ってくる値を処理する
    /// </summary>
    /// <param name="_buttonNo"></param>
    private void ButtonProc(int _buttonNo)
    {
        // The flag is cleared again before this call returns, because the press is recorded at
        // once rather than after an animation.
        if (m_OnButton == true)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // ボタンを押した時に起動する配列処理
        SetAngo(_buttonNo);
        m_OnButton = false;
    }

    private void SetAngo(int _buttonNo)
    {
        for (int ii = 0; ii < m_AngoTBL.Length - 1; ii++)
        {
            m_AngoTBL[ii] = m_AngoTBL[ii + 1];
        }

        // 今回のID番号を代入する
        m_AngoTBL[m_AngoTBL.Length - 1] = _buttonNo;
    }

    public void OnRightButton()
    {
        ButtonProc(CONST_RIGHT);
    }
}
