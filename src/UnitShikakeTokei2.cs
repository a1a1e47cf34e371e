/*
 * Runs a two-hand dial lock in which each button turns one hand in 30° steps around a chosen local
 * axis. ButtonProc advances that hand's index in ApplicationController.shikakeTokei2Pass and
 * records the start and end angles. Update then turns the hand over about an eighth of a second
 * while ApplicationController.onMoveLock is held. OnOKButton compares the two indices with m_Ango
 * after CheckHint confirms every listed hint event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitShikakeTokei2 : MonoBehaviour
{
    public string m_Hari1Pass;
    public string m_Hari2Pass;
    public enum HariAngle
    {
        x, y, z
    }
    /// <summary>
    /// Axis the hands turn about; the other two Euler angles are set to 0 on every frame of the
    /// turn.
    /// </summary>
    public HariAngle Type = new HariAngle();
    public int m_EventNo;
    public bool m_OnHint;
    public bool m_OnMoveScreenAfterUnlock;
    public int m_MoveScreenNo;

    private GameObject m_GrpButtonObj;

    private float m_StartKakudo;
    private float m_EndKakudo;
    /// <summary>
    /// True while a hand is turning; ButtonProc ignores taps until Update clears it.
    /// </summary>
    private bool m_OnKaiten;
    private float m_Timer;
    private int m_KaitenIdx;
    
    /// <summary>
    /// Expected positions are indices into m_KaitenKakudo, not degrees: 3 means 90°.
    /// </summary>
    public int[] m_Ango = new int[2];
    public float[] m_KaitenKakudo = new float[]{ 0f, 30f, 60f, 90f, 120f, 150f, 180f, 210f, 240f, 270f, 300f, 330f};
    /// <summary>
    /// Every event listed here must be recorded before an answer is accepted; an empty array
    /// accepts at once.
    /// </summary>
    public int[] m_HintNo = new int[1];

    private GameObject[] m_HariObj = new GameObject[2];

    void Awake()
    {
        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject roomObj = GameObject.FindWithTag("RoomController");
        m_HariObj[0] = roomObj.transform.Find(m_Hari1Pass).gameObject;
        m_HariObj[1] = roomObj.transform.Find(m_Hari2Pass).gameObject;
    }

    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
    }

    private void Update()
    {
        if (m_OnKaiten)
        {
            // With a speed of 8 the timer reaches 1 after about 0.125 s. LerpAngle takes the short
            // way round, so a step from 330° to 0° turns +30° rather than -330°, and because it
            // clamps t to 1 the last frame lands exactly on m_EndKakudo.
            m_Timer += Time.deltaTime * 8.0f;
            float kakudo = Mathf.LerpAngle(m_StartKakudo, m_EndKakudo, m_Timer);

            if (Type == HariAngle.x)
            {
                m_HariObj[m_KaitenIdx].transform.localEulerAngles = new Vector3(kakudo, 0f, 0f);
            }
            else if (Type == HariAngle.y)
            {
                m_HariObj[m_KaitenIdx].transform.localEulerAngles = new Vector3(0f, kakudo, 0f);
            }
            else
            {
                m_HariObj[m_KaitenIdx].transform.localEulerAngles = new Vector3(0f, 0f, kakudo);
            }

            //終了
            if (m_Timer > 1.0f)
            {
                // Releasing onMoveLock here pairs with StartKaitenProc setting it.
                m_OnKaiten = false;
                ApplicationController.onMoveLock = false;
            }
        }
    }

    public void OnOKButton()
    {
        if (m_OnHint && CheckHint() == false)
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            return;
        }

        if (ApplicationController.shikakeTokei2Pass[0] == m_Ango[0] &&
            ApplicationController.shikakeTokei2Pass[1] == m_Ango[1])
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            m_GrpButtonObj.SetActive(false);
            ApplicationController.SaveEventInfoProc(m_EventNo);

            if (m_OnMoveScreenAfterUnlock)
            {
                GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
                StartCoroutine(MoveScreen());
            }
        }
        else
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
        }
    }

    /// <summary>
    /// ヒントチェック
    /// </summary>
    bool CheckHint()
    {
        // Starts true and becomes false at the first unrecorded hint event.
        bool ans = true;

        for (int i = 0; i < m_HintNo.Length; ++i)
        {
            if (ApplicationController.eventInfo[m_HintNo[i]] == false)
            {
                ans = false;
                break;
            }
        }

        return ans;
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

    void ButtonProc(int _buttonNo)
    {
        if (m_OnKaiten)
        {
            return;
        }

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // The start angle is read before the index changes; the index then wraps past the last
        // table entry to 0, so with 12 entries index 11 goes to 0.
        m_StartKakudo = m_KaitenKakudo[ApplicationController.shikakeTokei2Pass[_buttonNo]];
        ApplicationController.shikakeTokei2Pass[_buttonNo] += 1;

        if (ApplicationController.shikakeTokei2Pass[_buttonNo] > m_KaitenKakudo.Length - 1)
        {
            ApplicationController.shikakeTokei2Pass[_buttonNo] = 0;
        }

        m_EndKakudo = m_KaitenKakudo[ApplicationController.shikakeTokei2Pass[_buttonNo]];

        StartKaitenProc(_buttonNo);
    }

    void StartKaitenProc(int _buttonNo)
    {
        // The shared lock flag is held for the whole turn and released by Update.
        ApplicationController.onMoveLock = true;
        m_KaitenIdx = _buttonNo;
        m_Timer = 0f;
        m_OnKaiten = true;
    }

    public void OnButton2()
    {
        ButtonProc(1);
    }
}
