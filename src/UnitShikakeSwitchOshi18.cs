/*
 * Runs an 18-button push lock. Each tap pushes a button in and back out with DOTween and toggles
 * it on or off, recolouring its material. The on/off states are held in m_AngoTBL as "0"/"1"
 * strings inside this component. They are reset in Awake, after a wrong answer, and when the hint
 * gate blocks OK. OK joins the 18 states into one string and compares it with m_Kaito, and
 * m_OnButton allows only one press animation at a time. A match unlocks, saves m_EventNo and can
 * switch screens a second later.
 */
using DG.Tweening;
using UnityEngine;

public class UnitShikakeSwitchOshi18:MonoBehaviour
{
    private UnityEngine.GameObject m_GrpButtonObj;

    /// <summary>
    /// Must be exactly 18 characters of 0 and 1, in button order, to match the joined states.
    /// </summary>
    public string m_Kaito;
    public UnityEngine.Color32 m_ButtonOffColor;
    public UnityEngine.Color32 m_ButtonOnColor;

    private UnityEngine.GameObject[] m_ButtonObj = new UnityEngine.GameObject[18];
    private UnityEngine.Material[] m_ButtonMaterial = new UnityEngine.Material[18];
    /// <summary>
    /// Press depth along the chosen direction, added to the button's localPosition.
    /// </summary>
    public float m_MoveValue = 0.05f;
    /// <summary>
    /// Current on/off state of each button, as CONST_BUTTON_OFF or CONST_BUTTON_ON.
    /// </summary>
    private string[] m_AngoTBL = new string[18];
    private const string CONST_BUTTON_OFF = "0";
    private const string CONST_BUTTON_ON = "1";
    
    public enum Hoko
    {
        forward,
        back,
        right,
        left,
    }
    public Hoko OsuHoko;

    /// <summary>
    /// Not used by the methods here; SetMoveValue reads OsuHoko directly.
    /// </summary>
    private Vector3 m_OsuHoko;

    /// <summary>
    /// Paths under the RoomController object, one per button. All 18 must resolve, or Awake throws
    /// at .gameObject.
    /// </summary>
    public string[] m_ButtonPass = new string[18];
    public int m_EventNo;
    public bool m_OnHint;
    public int m_HintNo;
    public bool m_OnMoveScreenAfterUnlock;
    public int m_MoveScreenNo;

    private bool m_OnButton;

    void Awake()
    {
        m_GrpButtonObj = gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject v_room = GameObject.FindWithTag("RoomController");

        for (int _cnt = 0; _cnt < m_ButtonObj.Length; _cnt++)
        {
            m_ButtonObj[_cnt] = v_room.transform.Find(m_ButtonPass[_cnt]).gameObject;
            // Keeps each button's material so ClearAngo and presses can recolour it.
            m_ButtonMaterial[_cnt] = m_ButtonObj[_cnt].GetComponent<MeshRenderer>().material;
        }

        ClearAngo();

    }

    /// <summary>
    /// Sets every state to off and paints every button with the off colour, so the table and the
    /// visible colours agree.
    /// </summary>
    private void ClearAngo()
    {
        for (int _cnt=0;_cnt<m_AngoTBL.Length;_cnt++)
        {
            m_AngoTBL[_cnt] = CONST_BUTTON_OFF;
        }

        for (int _cnt = 0; _cnt < m_ButtonMaterial.Length; _cnt++)
        {
            m_ButtonMaterial[_cnt].color = m_ButtonOffColor;
        }
    }

    void MoveEnd()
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
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                
                // A blocked OK also wipes the entered pattern.
                ClearAngo();

                return;
            }
        }

        // Example: with only buttons 1 and 3 on, the string is "101" followed by fifteen "0"
        // characters.
        string kaitoBuff = m_AngoTBL[0];
        for (int _cnt=1;_cnt<m_AngoTBL.Length;_cnt++)
        {
            kaitoBuff += m_AngoTBL[_cnt];
        }

        if (kaitoBuff == m_Kaito)
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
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
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            // A wrong pattern is cleared, so the next try starts from all buttons off.
            ClearAngo();
        }
    }

    System.Collections.IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1);
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton",m_MoveScreenNo);
    }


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

        // Captures the rest position before the press offset is applied, so the second tween can
        // return to it.
        Vector3 defaultPos = m_ButtonObj[_buttonNo].transform.localPosition;

        Vector3 movePos = SetMoveValue(_buttonNo);

        // The compound assignment moves the transform by the offset at once and gives that pressed
        // position as nextPos.
        Vector3 nextPos = m_ButtonObj[_buttonNo].transform.localPosition += movePos;

        Sequence s1 = DOTween.Sequence();

        // The state and colour flip when the first 0.05-second step ends, before the button moves
        // back.
        s1.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(nextPos, 0.05f).OnComplete(() =>
        {
                if (m_AngoTBL[_buttonNo] == CONST_BUTTON_OFF)
                {
                    m_ButtonMaterial[_buttonNo].color = m_ButtonOnColor;
                    m_AngoTBL[_buttonNo] = CONST_BUTTON_ON;
                }
                else
                {
                    m_ButtonMaterial[_buttonNo].color = m_ButtonOffColor;
                    m_AngoTBL[_buttonNo] = CONST_BUTTON_OFF;
                }
            })
        );

        // Moves back to the rest position and only then releases m_OnButton, about 0.1 seconds
        // after the tap.
        s1.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(defaultPos, 0.05f).OnComplete(() =>
        {
            m_OnButton = false;
        })
        );


    }

    private Vector3 SetMoveValue(int _buttonNo)
    {
        // forward and right use the button's own axes, and back and left negate them; left is
        // handled by the default case.
        switch (OsuHoko)
        {
            case Hoko.forward:
                {
                    // Example: with m_MoveValue 0.05 and the button's forward along +z, the offset
                    // is (0, 0, 0.05).
                    return m_ButtonObj[_buttonNo].transform.forward * m_MoveValue;
                }
            case Hoko.back:
                {
                    return m_ButtonObj[_buttonNo].transform.forward * m_MoveValue * -1;
                }
            case Hoko.right:
                {
                    return m_ButtonObj[_buttonNo].transform.right * m_MoveValue;
                }
            default:
                return m_ButtonObj[_buttonNo].transform.right * m_MoveValue * -1;
        }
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

    public void OnButton7()
    {
        ButtonProc(6);
    }

    public void OnButton8()
    {
        ButtonProc(7);
    }

    public void OnButton9()
    {
        ButtonProc(8);
    }

    public void OnButton10()
    {
        ButtonProc(9);
    }

    public void OnButton11()
    {
        ButtonProc(10);
    }

    public void OnButton12()
    {
        ButtonProc(11);
    }

    public void OnButton13()
    {
        ButtonProc(12);
    }

    public void OnButton14()
    {
        ButtonProc(13);
    }

    public void OnButton15()
    {
        ButtonProc(14);
    }

    public void OnButton16()
    {
        ButtonProc(15);
    }

    public void OnButton17()
    {
        ButtonProc(16);
    }

    public void OnButton18()
    {
        ButtonProc(17);
    }
}
