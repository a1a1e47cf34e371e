/*
 * Runs a four-position puzzle stored in ApplicationController.shikakePacknPass, with each entry
 * cycling from 0 to 3. Each OnButtonN advances one entry and turns the matching m_AtamaObj and
 * m_UdeObj together to the angle taken from m_Kakudo. OnOKButton checks the arrangement. Success
 * needs event 57 and a matching arrangement; it then saves event 58, hides PanelWall's buttons
 * and, one second later, asks PanelWall for screen 406.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ShikakePackn : MonoBehaviour
{
    private GameObject m_GrpButtonObj;
    /// <summary>
    /// Blocks taps until both tweens of the current move finish.
    /// </summary>
    private bool m_OnButton;
    private GameObject[] m_AtamaObj = new GameObject[4];
    private GameObject[] m_UdeObj = new GameObject[4];
    /// <summary>
    /// Angle for each value: 0 → 0, 1 → -25, 2 → -50, 3 → -25 degrees about x, so 1 and 3 look the
    /// same.
    /// </summary>
    private readonly Vector3[] m_Kakudo = new Vector3[] { Vector3.zero, new Vector3(-25.0f, 0.0f, 0.0f), new Vector3(-50.0f, 0.0f, 0.0f), new Vector3(-25.0f, 0.0f, 0.0f) };

    private void Awake()
    {
        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject roomControllerObj = GameObject.FindWithTag("RoomController");
        m_AtamaObj[0] = roomControllerObj.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama1").gameObject;
        m_AtamaObj[1] = roomControllerObj.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama2").gameObject;
        m_AtamaObj[2] = roomControllerObj.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama3").gameObject;
        m_AtamaObj[3] = roomControllerObj.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama4").gameObject;
        m_UdeObj[0] = roomControllerObj.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude1").gameObject;
        m_UdeObj[1] = roomControllerObj.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude2").gameObject;
        m_UdeObj[2] = roomControllerObj.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude3").gameObject;
        m_UdeObj[3] = roomControllerObj.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude4").gameObject;
    }

    private void MoveEnd()
    {
        // Shows the lock image and enables the buttons hidden in Awake.
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
    }

    public void OnOKButton()
    {
        // Before event 57 is recorded, OK plays the lock sound whatever the arrangement.
        if (!ApplicationController.eventInfo[57])
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            return;
        }

        if (CheckAngo())
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            m_GrpButtonObj.SetActive(false);
            ApplicationController.SaveEventInfoProc(58);

            GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
            StartCoroutine(MoveScreen());
        }
        else
	    {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
        }
    }

    private bool CheckAngo()
    {
        // The solution is 2, 0, 1 or 3, 2; index 2 accepts both values that share the -25 degree
        // angle.
        if ((ApplicationController.shikakePacknPass[0] != 2)
            || (ApplicationController.shikakePacknPass[1] != 0)
            || (ApplicationController.shikakePacknPass[2] != 1 && ApplicationController.shikakePacknPass[2] != 3)
            || (ApplicationController.shikakePacknPass[3] != 2)
            )
        {
            return false;
        }
        return true;
    }

    private IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 406);
    }

    public void OnButton1()
    {
        ButtonProc(0);
    }

    private void ButtonProc(int _buttonNo)
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
        ApplicationController.shikakePacknPass[_buttonNo]++;
        // Wraps past 3: a value of 3 becomes 0, and the objects return to Vector3.zero.
        if (ApplicationController.shikakePacknPass[_buttonNo] > 3)
        {
            ApplicationController.shikakePacknPass[_buttonNo] = 0;
        }

        Sequence sequence = DOTween.Sequence();
        sequence.Append(m_AtamaObj[_buttonNo].transform.DORotate(m_Kakudo[ApplicationController.shikakePacknPass[_buttonNo]], 0.15f));
        // Join runs the arm tween alongside the head tween, both 0.15 seconds long; m_OnButton is
        // released when the arm finishes.
        sequence.Join(m_UdeObj[_buttonNo].transform.DORotate(m_Kakudo[ApplicationController.shikakePacknPass[_buttonNo]], 0.15f).OnComplete(() =>
        {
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
