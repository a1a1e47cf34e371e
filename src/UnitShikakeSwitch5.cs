/*
 * Runs a lock made of five toggle switches placed in the room. Each tap steps a switch through
 * four states and rotates its model with DOTween, and OK compares the five states with m_Ango. The
 * states are stored in ApplicationController.shikakeSwitch5Pass. The switch objects are found in
 * Awake under the RoomController object through the five path strings. m_OnButton drops taps while
 * a switch is still turning. A correct setting unlocks the lock, saves m_EventNo and can switch
 * screens one second later.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UnitShikakeSwitch5:MonoBehaviour
{
    private UnityEngine.GameObject m_GrpButtonObj;

    [HeaderAttribute("解答の指定は 上:1 か 下:3")]
    public int[] m_Ango = new int[5];
	
    public string m_SwitchButton1Pass;
    public string m_SwitchButton2Pass;
    public string m_SwitchButton3Pass;
    public string m_SwitchButton4Pass;
    public string m_SwitchButton5Pass;

    private UnityEngine.GameObject[] m_SwitchButtonObj = new UnityEngine.GameObject[5];

    public SwitchAngle Type;
    /// <summary>
    /// Target rotation for each switch state, indexed by the state constants below. Both neutral
    /// states map to zero rotation.
    /// </summary>
    private Vector3[] m_ButtonRotate = new Vector3[4];
    public int m_EventNo;
    public bool m_OnHint;
    public int m_HintNo;
    public bool m_OnMoveScreenAfterUnlock;
    public int m_MoveScreenNo;
    private bool m_OnButton;

    public enum SwitchAngle
    {
        x,
        y,
        z
    }

    /// <summary>
    /// Taps go 0, 1, 2, 3 and back to 0, so a switch passes through neutral between up and down.
    /// </summary>
    private const int SWITCH_NEUTRAL = 0;
    private const int SWITCH_UP = 1;
    private const int SWITCH_NEUTRAL2 = 2;
    private const int SWITCH_DOWN = 3;

    // Use this for initialization
    void Awake()
    {
        m_GrpButtonObj = gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject v_room = GameObject.FindWithTag("RoomController");
        // Each path is searched under the RoomController transform. If a path finds nothing, the
        // .gameObject access throws.
        m_SwitchButtonObj[0] = v_room.transform.Find(m_SwitchButton1Pass).gameObject;
        m_SwitchButtonObj[1] = v_room.transform.Find(m_SwitchButton2Pass).gameObject;
        m_SwitchButtonObj[2] = v_room.transform.Find(m_SwitchButton3Pass).gameObject;
        m_SwitchButtonObj[3] = v_room.transform.Find(m_SwitchButton4Pass).gameObject;
        m_SwitchButtonObj[4] = v_room.transform.Find(m_SwitchButton5Pass).gameObject;

        m_ButtonRotate[SWITCH_NEUTRAL] = Vector3.zero;
        m_ButtonRotate[SWITCH_NEUTRAL2] = Vector3.zero;
        // Type picks the axis: up is -35 degrees and down is +35 degrees about it, and z takes the
        // final else branch.
        if (Type == SwitchAngle.x)
        {
            m_ButtonRotate[SWITCH_UP] = new Vector3(-35, 0, 0);
            m_ButtonRotate[SWITCH_DOWN] = new Vector3(35, 0, 0);
        }
        else if (Type == SwitchAngle.y)
        {
            m_ButtonRotate[SWITCH_UP] = new Vector3(0, -35, 0);
            m_ButtonRotate[SWITCH_DOWN] = new Vector3(0, 35, 0);
        }
        else
        {
            m_ButtonRotate[SWITCH_UP] = new Vector3(0, 0, -35);
            m_ButtonRotate[SWITCH_DOWN] = new Vector3(0, 0, 35);
        }


    }

    void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        // Shows the lock image and reveals the button group hidden in Awake.
        m_GrpButtonObj.SetActive(true);
    }

    public void OnOKButton()
    {
        if (m_OnHint == true)
        {
            // Until eventInfo[m_HintNo] is true, OK only plays the lock sound and does not compare
            // the switches.
            if (ApplicationController.eventInfo[m_HintNo] == false)
            {
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                return;
            }
        }


        if (ApplicationController.shikakeSwitch5Pass[0] == m_Ango[0]
          && ApplicationController.shikakeSwitch5Pass[1] == m_Ango[1]
          && ApplicationController.shikakeSwitch5Pass[2] == m_Ango[2]
          && ApplicationController.shikakeSwitch5Pass[3] == m_Ango[3]
          && ApplicationController.shikakeSwitch5Pass[4] == m_Ango[4]
          )
        {

            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            m_GrpButtonObj.SetActive(false);

            // Saved before the optional one-second screen move is scheduled.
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
        }
    }

    IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1);
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_MoveScreenNo);
    }


    public void OnButton1()
    {
        ButtonProc(0);
    }

    private void ButtonProc(int _buttonNo)
    {
        // A tap that arrives during the previous 0.1-second rotation is ignored. The tween's
        // OnComplete clears the flag.
        if (m_OnButton == true)
        {
            return;
        }
        m_OnButton = true;
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        ApplicationController.shikakeSwitch5Pass[_buttonNo]++;
        // Example: state 3 steps to 4, which is above SWITCH_DOWN, so it wraps to SWITCH_NEUTRAL.
        if (ApplicationController.shikakeSwitch5Pass[_buttonNo] > SWITCH_DOWN)
        {
            ApplicationController.shikakeSwitch5Pass[_buttonNo] = SWITCH_NEUTRAL;
        }

        // Rotates to the absolute angles for the new state, so a neutral state turns the switch
        // back to zero rotation.
        m_SwitchButtonObj[_buttonNo].transform.DORotate(m_ButtonRotate[ApplicationController.shikakeSwitch5Pass[_buttonNo]], 0.1f).OnComplete(() =>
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
