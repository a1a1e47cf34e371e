/*
 * Runs a four-dial combination lock on the same pattern. Four buttons each step one dial, and the
 * dials are found under the object that carries the tag in m_Tag. Update turns the stepped dial
 * from its old step angle to the new one. Dial steps are read and written in
 * ApplicationController.shikakeDial4Pass rather than held here. The OK button compares them with
 * m_Ango after an optional event check. Success saves the event and may change screen after one
 * second; failure only plays a sound. ApplicationController.onMoveLock stays true for the length
 * of each turn.
 */
using System.Collections;
using UnityEngine;

public class UnitShikakeDial4 : MonoBehaviour
{
    public enum DialAngle
    {
        x,
        y,
        z
    }

    /// <summary>
    /// Tag of the object under whose children the four dial paths are resolved; it is looked up
    /// once in Awake.
    /// </summary>
    public string m_Tag;
    public string m_Dial1Pass;
    public string m_Dial2Pass;
    public string m_Dial3Pass;
    public string m_Dial4Pass;

    /// <summary>
    /// Target step for each dial, as an index into m_KaitenKakudo; the default table allows 0 to 7.
    /// </summary>
    public int[] m_Ango = new int[4];                                               // 鍵解除の条件となるダイヤル位置の配列

    /// <summary>
    /// Angle for each step; the array's length is where a dial wraps back to 0, so adding entries
    /// adds positions.
    /// </summary>
    public float[] m_KaitenKakudo =                                                 // 鍵ダイヤルを回転させるための配列
    {
        0.0f,
        -45.0f,
        -90.0f,
        -135.0f,
        -180.0f,
        -225.0f,
        -270.0f,
        -315.0f
    };

    public DialAngle Type;

    private GameObject m_GrpButtonObj;                                              // ダイヤル類のグループオブジェクト

    private GameObject[] m_DialObj = new GameObject[4];                             // 鍵ダイヤルのオブジェクトを格納する配列
    private float m_StartKakudo;                                                    // 回転開始時の角度
    private float m_EndKakudo;                                                      // 回転終了時の角度
    private bool m_OnKaiten;                                                        // ダイヤル回転中かどうか
    private float m_Timer;                                                          // 回転処理中のタイマー
    private int m_KaitenIdx;                                                        // 回転させている鍵ダイヤルの配列番号

    public int m_EventNo;                                                           //解除した時にApplicationControllerに渡すイベントNo
    public bool m_OnHint;                                                           //ヒント有りの場合はtrue
    public int m_HintNo;                                                            //必要なヒントのNo
    public bool m_OnMoveScreenAfterUnlock;                                          //解除後に画面転移があった場合はtrue
    public int m_MoveScreenNo;

    private void Awake()
    {
        // ボタングループを非表示にしておく
        m_GrpButtonObj = gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject fvarRoomController = GameObject.FindWithTag(m_Tag);
        m_DialObj[0] = fvarRoomController.transform.Find(m_Dial1Pass).gameObject;
        m_DialObj[1] = fvarRoomController.transform.Find(m_Dial2Pass).gameObject;
        m_DialObj[2] = fvarRoomController.transform.Find(m_Dial3Pass).gameObject;
        m_DialObj[3] = fvarRoomController.transform.Find(m_Dial4Pass).gameObject;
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
    /// 毎フレーム監視
    /// </summary>
    private void Update()
    {
        if (m_OnKaiten == true)
        {
            // 指定した配列に格納された鍵ダイヤルを回転させる処理
            m_Timer += Time.deltaTime * 8;
            // The fraction grows by 8 per second and finishes in about 0.125 s. LerpAngle clamps
            // it at 1 and turns the short way; for example, -90 to -135 is a 45-degree step.
            float fvarKakudo = Mathf.LerpAngle(m_StartKakudo, m_EndKakudo, m_Timer);
            if (Type == DialAngle.x)
            {
                m_DialObj[m_KaitenIdx].transform.localEulerAngles = new Vector3(fvarKakudo, 0, 0);
            }
            else if (Type == DialAngle.y)
            {
                m_DialObj[m_KaitenIdx].transform.localEulerAngles = new Vector3(0, fvarKakudo, 0);
            }
            else
            {
                m_DialObj[m_KaitenIdx].transform.localEulerAngles = new Vector3(0, 0, fvarKakudo);
            }

            // Releases this lock's guard and the shared move lock once the end angle is applied.
            if (m_Timer > 1.0f)
            {
                m_OnKaiten = false;
                ApplicationController.onMoveLock = false;
            }
        }
    }

    /// <summary>
    /// OKボタンを押下イベント
    /// 今入力しているパスワードが等しいかどうかを確認し、
    /// 解除に成功した場合はイベントを保存し、必要なら画面を移動する
    /// </summary>
    public void OnOKButton()
    {
        // ヒントの条件が設定されている時の処理
        if (m_OnHint == true)
        {
            // ヒントの条件を満たしていない場合は失敗の音を鳴らして終了
            if (ApplicationController.eventInfo[m_HintNo] == false)
            {
                // Returns without touching the dial steps; they stay where the player left them.
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                return;
            }
        }

        // All four stored steps must match; they change on the press itself, before the dial
        // finishes turning.
        if (ApplicationController.shikakeDial4Pass[0] == m_Ango[0]
            && ApplicationController.shikakeDial4Pass[1] == m_Ango[1]
            && ApplicationController.shikakeDial4Pass[2] == m_Ango[2]
            && ApplicationController.shikakeDial4Pass[3] == m_Ango[3])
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
            // 解除失敗の音を鳴らす
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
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

    /// <summary>
    /// 1から4のボタンが送ってくる値を処理する
    /// </summary>
    private void ButtonProc(int _buttonNo)
    {
        // Only one turn at a time: a press on any dial during a turn is dropped, along with its
        // sound.
        if (m_OnKaiten == true)
        {
            return;
        }

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // Start and end angles are read before and after the step increment; for example, step 2
        // to 3 turns from -90 to -135.
        m_StartKakudo = m_KaitenKakudo[ApplicationController.shikakeDial4Pass[_buttonNo]];
        ApplicationController.shikakeDial4Pass[_buttonNo]++;
        // A step past the last table index goes back to 0, so it stays a valid index.
        if (ApplicationController.shikakeDial4Pass[_buttonNo] > m_KaitenKakudo.Length - 1)
        {
            ApplicationController.shikakeDial4Pass[_buttonNo] = 0;
        }
        m_EndKakudo = m_KaitenKakudo[ApplicationController.shikakeDial4Pass[_buttonNo]];

        // 鍵ダイヤルを回転させ始める処理
        StartKaitenProc(_buttonNo);
    }

    private void StartKaitenProc(int _buttonNo)
    {
        // From the next frame, Update turns the dial at m_KaitenIdx for as long as m_OnKaiten is
        // true.
        ApplicationController.onMoveLock = true;
        m_KaitenIdx = _buttonNo;
        m_Timer = 0.0f;
        m_OnKaiten = true;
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
