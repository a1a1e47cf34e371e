/*
 * Runs a ten-switch puzzle whose state lives in ApplicationController.shikakeKaeruPass, with one
 * TE_DOWN or TE_UP value for each object in m_KaeruNoTeObj. Awake locates the objects under the
 * RoomController and poses them from the saved state. Each OnButtonN flips one value, animates its
 * object and then calls CheckAngo. Once eventInfo[46] is set and the pattern matches, the puzzle
 * saves event 47, hides PanelWall's buttons and, one second later, asks PanelWall for screen 652.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ShikakeKaeru : MonoBehaviour
{
    private GameObject m_GrpButtonObj;
    /// <summary>
    /// Set while a tween runs so that further taps are dropped; it is cleared in the tween's
    /// completion.
    /// </summary>
    private bool m_OnButton;
    private const int TE_DOWN = 0;
    private const int TE_UP = 1;
    /// <summary>
    /// Index i here pairs with index i of shikakeKaeruPass; even indices hold the L objects and odd
    /// indices the R ones.
    /// </summary>
    private GameObject[] m_KaeruNoTeObj = new GameObject[10];

    private void Awake()
    {
        GameObject.FindWithTag("RoomController").SendMessage("DispUgokasuKaeruTe");

        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject roomControllerObj = GameObject.FindWithTag("RoomController");
        m_KaeruNoTeObj[0] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teL1").gameObject;
        m_KaeruNoTeObj[1] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teR1").gameObject;
        m_KaeruNoTeObj[2] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teL2").gameObject;
        m_KaeruNoTeObj[3] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teR2").gameObject;
        m_KaeruNoTeObj[4] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teL3").gameObject;
        m_KaeruNoTeObj[5] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teR3").gameObject;
        m_KaeruNoTeObj[6] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teL4").gameObject;
        m_KaeruNoTeObj[7] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teR4").gameObject;
        m_KaeruNoTeObj[8] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teL5").gameObject;
        m_KaeruNoTeObj[9] = roomControllerObj.transform.Find("Washitsu/wa_kaeru_te/wa_kaeru_teR5").gameObject;

        for (int i = 0; i < ApplicationController.shikakeKaeruPass.Length; i++)
        {
            // Only TE_DOWN gets the 160 degree pose; any other value is shown as up (identity).
            if (ApplicationController.shikakeKaeruPass[i] == TE_DOWN)
            {
                m_KaeruNoTeObj[i].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 160.0f));
            }
            else
            {
                m_KaeruNoTeObj[i].transform.localRotation = Quaternion.identity;
            }
        }
    }

    private void MoveEnd()
    {
        // Shows the lock image and enables the buttons that Awake hid, so taps can only reach
        // ButtonProc after this runs.
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
    }

    private void CheckAngo()
    {
        // Without event 46 no arrangement solves the puzzle, though taps still flip the values.
        if (!ApplicationController.eventInfo[46])
        {
            return;
        }

        // Solution: indices 3, 6 and 9 down, every other index up.
        if (ApplicationController.shikakeKaeruPass[0] == TE_UP &&
            ApplicationController.shikakeKaeruPass[1] == TE_UP &&
            ApplicationController.shikakeKaeruPass[2] == TE_UP &&
            ApplicationController.shikakeKaeruPass[3] == TE_DOWN &&
            ApplicationController.shikakeKaeruPass[4] == TE_UP &&
            ApplicationController.shikakeKaeruPass[5] == TE_UP &&
            ApplicationController.shikakeKaeruPass[6] == TE_DOWN &&
            ApplicationController.shikakeKaeruPass[7] == TE_UP &&
            ApplicationController.shikakeKaeruPass[8] == TE_UP &&
            ApplicationController.shikakeKaeruPass[9] == TE_DOWN)
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            m_GrpButtonObj.SetActive(false);
            ApplicationController.SaveEventInfoProc(47);

            // UnDispMoveButton sets PanelWall's move lock and hides its buttons, so navigation is
            // blocked during the one-second wait.
            GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
            StartCoroutine(MoveScreen());
        }
    }

    private IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 652);
    }

    public void OnButton1()
    {
        // OnButton1 to OnButton10 map to indices 0 to 9.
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

        // The saved value flips before the tween starts, so CheckAngo in the completion sees the
        // new arrangement; m_OnButton is released only after the check.
        if (ApplicationController.shikakeKaeruPass[_buttonNo] == TE_DOWN)
        {
            ApplicationController.shikakeKaeruPass[_buttonNo] = TE_UP;
            m_KaeruNoTeObj[_buttonNo].transform.DORotate(Vector3.zero, 0.1f).OnComplete(() =>
            {
                CheckAngo();
                m_OnButton = false;
            });
        }
        else
        {
            ApplicationController.shikakeKaeruPass[_buttonNo] = TE_DOWN;
            m_KaeruNoTeObj[_buttonNo].transform.DORotate(new Vector3(0.0f, 0.0f, 160.0f), 0.1f).OnComplete(() =>
            {
                CheckAngo();
                m_OnButton = false;
            });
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
}
