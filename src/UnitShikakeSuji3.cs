/*
 * Runs a three-digit combination lock. Each of three buttons cycles its own digit from 0 to 9, and
 * OK compares the entered digits with the code parsed from m_Ango. The entered digits are stored
 * in ApplicationController.shikakeSuji3Pass, not in this component, so Awake redraws them from
 * there and earlier entries show again. Both UI groups start hidden until MoveEnd reveals them. A
 * correct code unlocks, saves m_EventNo and can switch screens a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UnitShikakeSuji3:MonoBehaviour
{
    public string m_Ango;
    /// <summary>
    /// Holds the expected digits, one for each character of m_Ango, and is filled in Awake.
    /// </summary>
    private int[] m_CheckAngo = new int[3];
    public int m_EventNo;
    public bool m_OnHint;
    public int m_HintNo;
    public bool m_OnMoveScreenAfterUnlock;
    public int m_MoveScreenNo;

    private GameObject m_GrpButtonObj;
    private GameObject m_GrpTextObj;
    private UnityEngine.UI.Text[] m_SujiText = new UnityEngine.UI.Text[3];

    
    // Use this for initialization
    void Awake()
    {
        m_GrpButtonObj = gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpTextObj = gameObject.transform.Find("GrpTextObj").gameObject;
        m_GrpButtonObj.SetActive(false);
        m_GrpTextObj.SetActive(false);

        // m_Ango must begin with three digit characters. For "407" this gives 4, 0 and 7. A
        // shorter string or a non-digit character throws here.
        for (int _cnt=0;_cnt<m_CheckAngo.Length;_cnt++)
        {
            m_CheckAngo[_cnt] = int.Parse(m_Ango.Substring(_cnt,1));
        }

        m_SujiText[0] = gameObject.transform.Find("GrpTextObj/Text1").GetComponent<Text>();
        m_SujiText[1] = gameObject.transform.Find("GrpTextObj/Text2").GetComponent<Text>();
        m_SujiText[2] = gameObject.transform.Find("GrpTextObj/Text3").GetComponent<Text>();

        for (int _cnt = 0; _cnt < m_SujiText.Length; _cnt++)
        {
            m_SujiText[_cnt].text = ApplicationController.shikakeSuji3Pass[_cnt].ToString();
        }


    }

    void MoveEnd()
    {
        // Shows the lock image and reveals the button and digit groups that Awake hid.
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage",true);
        m_GrpButtonObj.SetActive(true);
        m_GrpTextObj.SetActive(true);
    }

    public void OnOKButton()
    {
        // While the hint gate is set, OK only plays the lock sound until eventInfo[m_HintNo]
        // becomes true, and the digits are not checked at all.
        if (m_OnHint == true)
        {
            if (ApplicationController.eventInfo[m_HintNo] == false)
            {
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                return;
            }
        }


        if (ApplicationController.shikakeSuji3Pass[0] == m_CheckAngo[0]
          && ApplicationController.shikakeSuji3Pass[1] == m_CheckAngo[1]
          && ApplicationController.shikakeSuji3Pass[2] == m_CheckAngo[2]
          )
        {

            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            m_GrpButtonObj.SetActive(false);

            // The unlock is saved at once, before the one-second screen move starts.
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
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton",m_MoveScreenNo);
    }


    public void OnButton1()
    {
        ButtonProc(0);
    }

    private void ButtonProc(int _buttonNo)
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // Advances the stored digit for this column, then redraws only that column's text.
        ApplicationController.shikakeSuji3Pass[_buttonNo] = CountUpButtonNo(ApplicationController.shikakeSuji3Pass[_buttonNo]);
        m_SujiText[_buttonNo].text = ApplicationController.shikakeSuji3Pass[_buttonNo].ToString();
    }

    private int CountUpButtonNo(int _buttonNo)
    {
        // Takes and returns a digit value, not a button index: 3 becomes 4, and 9 wraps to 0.
        _buttonNo++;

        if (_buttonNo > 9)
        { 
            _buttonNo = 0;
        }

        return _buttonNo;
    }

    public void OnButton2()
    {
        ButtonProc(1);
    }

    public void OnButton3()
    {
        ButtonProc(2);
    }
}
