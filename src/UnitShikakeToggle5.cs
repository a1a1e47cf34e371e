/*
 * Runs a five-lever toggle lock. Each lever, found under the RoomController object, steps through
 * a four-state cycle stored in ApplicationController.shikakeToggle5Pass. DOTween then slides the
 * lever along its local X axis to the position for its new state. OnOKButton unlocks when all five
 * states equal m_Ango, recording m_EventNo and optionally changing screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UnitShikakeToggle5 : MonoBehaviour
{
    public string m_ToggleButton1Pass;
    public string m_ToggleButton2Pass;
    public string m_ToggleButton3Pass;
    public string m_ToggleButton4Pass;
    public string m_ToggleButton5Pass;
    /// <summary>
    /// Local X of a lever at rest; the left and right positions are offset from it by m_MoveValue.
    /// </summary>
    public float m_CenterPos;

    public int m_EventNo;
    public bool m_OnHint;
    public int m_HintNo;
    public bool m_OnMoveScreenAfterUnlock;
    public int m_MoveScreenNo;

    private Vector3 m_IdoHoko;

    private GameObject m_GrpButtonObj;
    bool m_OnButton = false;

    /// <summary>
    /// States run 0, 1, 2, 3 and then wrap, so a lever goes centre, left, centre, right, centre.
    /// The two neutral states share the centre position but are distinct values.
    /// </summary>
    const int TOGGLE_NEUTRAL = 0;
    const int TOGGLE_LEFT = 1;
    const int TOGGLE_NEUTRAL2 = 2;
    const int TOGGLE_RIGHT = 3;

    //1=左 3=右
    [Header("解答の指定は 左:1 か 右:3")]
    public int[] m_Ango = new int[5];
    public float m_MoveValue = 0.05f;

    private GameObject[] m_ToggleButtonObj = new GameObject[5];
    /// <summary>
    /// Target local X for each state, indexed by the state value; with m_CenterPos 0 and
    /// m_MoveValue 0.05 it holds 0, -0.05, 0, 0.05.
    /// </summary>
    private float[] m_ButtonPos = new float[4];

    void Awake()
    {
        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;

        m_GrpButtonObj.SetActive(false);

        GameObject roomObj = GameObject.FindWithTag("RoomController");
        m_ToggleButtonObj[0] = roomObj.transform.Find(m_ToggleButton1Pass).gameObject;
        m_ToggleButtonObj[1] = roomObj.transform.Find(m_ToggleButton2Pass).gameObject;
        m_ToggleButtonObj[2] = roomObj.transform.Find(m_ToggleButton3Pass).gameObject;
        m_ToggleButtonObj[3] = roomObj.transform.Find(m_ToggleButton4Pass).gameObject;
        m_ToggleButtonObj[4] = roomObj.transform.Find(m_ToggleButton5Pass).gameObject;

        // Computed once here, so changing m_CenterPos or m_MoveValue later does not move the
        // targets.
        m_ButtonPos[TOGGLE_NEUTRAL] = m_CenterPos;
        m_ButtonPos[TOGGLE_NEUTRAL2] = m_CenterPos;
        m_ButtonPos[TOGGLE_LEFT] = m_CenterPos - m_MoveValue;
        m_ButtonPos[TOGGLE_RIGHT] = m_CenterPos + m_MoveValue;
    }

    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
    }

    public void OnOKButton()
    {
        // Until the hint event m_HintNo is recorded, even a correct answer is refused.
        if (m_OnHint && ApplicationController.eventInfo[m_HintNo] == false)
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            return;
        }

        if (ApplicationController.shikakeToggle5Pass[0] == m_Ango[0] &&
            ApplicationController.shikakeToggle5Pass[1] == m_Ango[1] &&
            ApplicationController.shikakeToggle5Pass[2] == m_Ango[2] &&
            ApplicationController.shikakeToggle5Pass[3] == m_Ango[3] &&
            ApplicationController.shikakeToggle5Pass[4] == m_Ango[4])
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
        // Taps during a lever's 0.1 s slide are dropped; the flag is shared, so one moving lever
        // blocks all five.
        if (m_OnButton)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        //押した数を上げる
        ApplicationController.shikakeToggle5Pass[_buttonNo] += 1;
        // Wrapping past TOGGLE_RIGHT back to neutral keeps the state a valid index into
        // m_ButtonPos.
        if (ApplicationController.shikakeToggle5Pass[_buttonNo] > TOGGLE_RIGHT)
        {
            ApplicationController.shikakeToggle5Pass[_buttonNo] = TOGGLE_NEUTRAL;
        }
        
        m_ToggleButtonObj[_buttonNo].transform.DOLocalMoveX(m_ButtonPos[ApplicationController.shikakeToggle5Pass[_buttonNo]], 0.1f)
            .OnComplete(() =>
        {
            m_OnButton = false;
        });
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
}
