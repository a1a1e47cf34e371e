/*
 * Runs a four-slot lock that shares the shikakeTakasa4Pass digits with the counting-lock variant
 * but shows each digit by choosing which of four room objects is visible. Awake finds a 4×4 grid
 * of objects from path lists under the object tagged m_Tag. Each button tap advances its slot's
 * digit, and SetObj then shows the matching object. OnOKButton checks the digits against m_Ango,
 * gated by the hint event, and on success records m_EventNo and can change screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitShikakeTakasaObj4 : MonoBehaviour
{
    public string m_Tag;
    public string m_ObjKyotsuPass;
    public int m_EventNo;
    public bool m_OnHint;
    public int m_HintNo;
    public bool m_OnMoveScreenAfterUnlock;
    public int m_MoveScreenNo;

    private GameObject m_GrpButtonObj;

    /// <summary>
    /// Paths, relative to m_ObjKyotsuPass, of the four objects for slot 0; digit n shows entry n-1.
    /// </summary>
    public string[] m_Obj1Pass = new string[4];
    public string[] m_Obj2Pass = new string[4];
    public string[] m_Obj3Pass = new string[4];
    public string[] m_Obj4Pass = new string[4];
    public int[] m_Ango = new int[4];

    private GameObject[] m_Obj1 = new GameObject[4];
    private GameObject[] m_Obj2 = new GameObject[4];
    private GameObject[] m_Obj3 = new GameObject[4];
    private GameObject[] m_Obj4 = new GameObject[4];

    void Awake()
    {
        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject roomObj = GameObject.FindWithTag(m_Tag);

        // The loop length comes from m_Obj1Pass, so the other three path arrays need at least as
        // many entries, and none may have more than the four object slots.
        for (int i = 0; i < m_Obj1Pass.Length; ++i)
        {
            m_Obj1[i] = roomObj.transform.Find(m_ObjKyotsuPass + m_Obj1Pass[i]).gameObject;
            m_Obj2[i] = roomObj.transform.Find(m_ObjKyotsuPass + m_Obj2Pass[i]).gameObject;
            m_Obj3[i] = roomObj.transform.Find(m_ObjKyotsuPass + m_Obj3Pass[i]).gameObject;
            m_Obj4[i] = roomObj.transform.Find(m_ObjKyotsuPass + m_Obj4Pass[i]).gameObject;
        }
    }

    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
    }

    public void OnOKButton()
    {
        // Until the hint event m_HintNo is recorded, even a correct answer is refused with the
        // lock sound.
        if (m_OnHint && ApplicationController.eventInfo[m_HintNo] == false)
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            return;
        }

        if (ApplicationController.shikakeTakasa4Pass[0] == m_Ango[0] &&
            ApplicationController.shikakeTakasa4Pass[1] == m_Ango[1] &&
            ApplicationController.shikakeTakasa4Pass[2] == m_Ango[2] &&
            ApplicationController.shikakeTakasa4Pass[3] == m_Ango[3])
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
        ButtonProc(0, m_Obj1);
    }

    /// <summary>
    /// No guard or animation here: each tap takes effect at once, so rapid taps each advance the
    /// digit.
    /// </summary>
    void ButtonProc(int _buttonNo, GameObject[] _obj)
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        ApplicationController.shikakeTakasa4Pass[_buttonNo] = CountUpPassNo(ApplicationController.shikakeTakasa4Pass[_buttonNo]);

        SetObj(_buttonNo, _obj);
    }

    /// <summary>
    /// Steps through 0 to 4 and wraps 4 back to 0.
    /// </summary>
    int CountUpPassNo(int _passNo)
    {
        _passNo += 1;

        if (_passNo > 4)
        {
            _passNo = 0;
        }

        return _passNo;
    }

    /// <summary>
    /// Hides every object of the slot, then shows one for digits 1 to 4; digit 0 leaves all hidden.
    /// For digit 3, n is 2 and only _obj[2] is shown.
    /// </summary>
    void SetObj(int _buttonNo, GameObject[] _obj)
    {
        //オブジェクトを全て消す
        for (int i = 0; i < _obj.Length; ++i)
        {
            _obj[i].SetActive(false);
        }

        if (ApplicationController.shikakeTakasa4Pass[_buttonNo] == 0)
        {
            return;
        }

        //該当のオブジェクトを表示する
        int n = ApplicationController.shikakeTakasa4Pass[_buttonNo] - 1;
        _obj[n].SetActive(true);
    }

    public void OnButton2()
    {
        ButtonProc(1, m_Obj2);
    }

    public void OnButton3()
    {
        ButtonProc(2, m_Obj3);
    }

    public void OnButton4()
    {
        ButtonProc(3, m_Obj4);
    }
}
