/*
 * Runs a four-dial counting lock. Each of four 3D buttons in the room, when tapped, bobs out and
 * back with a DOTween sequence, then advances its digit in the shared
 * ApplicationController.shikakeTakasa4Pass array. Each digit is shown as a row of lit scale marks.
 * Awake hides the controls, finds the buttons by path and redraws the marks from the saved digits,
 * and MoveEnd shows the controls. OnOKButton compares the four digits with m_Ango; on a match it
 * records m_EventNo, hides the buttons and can switch screens after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UnitShikakeTakasa4 : MonoBehaviour
{
    [SerializeField]
    private string m_Tag;
    [SerializeField]
    private string m_ObjKyotsuPass;
    [SerializeField]
    private string m_Button1Pass;
    [SerializeField]
    private string m_Button2Pass;
    [SerializeField]
    private string m_Button3Pass;
    [SerializeField]
    private string m_Button4Pass;
    /// <summary>
    /// Direction a tapped button is pushed; SetMoveValue turns it into an offset along the button's
    /// own forward or right axis.
    /// </summary>
    public enum Hoko
    {
        forward,
        back,
        right,
        left
    }
    public Hoko OsuHoko = new Hoko();
    [SerializeField]
    private int m_EventNo;
    [SerializeField]
    private bool m_OnHint;
    [SerializeField]
    private int m_HintNo;
    [SerializeField]
    private bool m_OnMoveScreenAfterUnlock;
    [SerializeField]
    private int m_MoveScreenNo;

    private GameObject m_GrpButtonObj;
    private GameObject m_GrpMemoriObj;

    /// <summary>
    /// Set while a press animation runs, so ButtonProc ignores further taps until the sequence's
    /// OnComplete clears it; one flag covers all four buttons.
    /// </summary>
    private bool m_OnButton = false;

    private GameObject[] m_ButtonObj = new GameObject[4];
    /// <summary>
    /// Scale-mark objects for dial 0 (the next three arrays serve dials 1 to 3); SetImageProc
    /// lights the first n of them for digit n.
    /// </summary>
    [SerializeField]
    private GameObject[] m_Memori1Obj = new GameObject[4];
    [SerializeField]
    private GameObject[] m_Memori2Obj = new GameObject[4];
    [SerializeField]
    private GameObject[] m_Memori3Obj = new GameObject[4];
    [SerializeField]
    private GameObject[] m_Memori4Obj = new GameObject[4];
    [SerializeField]
    float m_MoveValue = 0.05f;
    /// <summary>
    /// Solution digits, checked in order against shikakeTakasa4Pass[0..3]; a dial can only reach 0
    /// to 4.
    /// </summary>
    [SerializeField]
    private int[] m_Ango = new int[4];

    void Awake()
    {
        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpMemoriObj = this.gameObject.transform.Find("GrpMemori").gameObject;

        m_GrpButtonObj.SetActive(false);
        m_GrpMemoriObj.SetActive(false);

        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);

        // Each button path is the shared prefix m_ObjKyotsuPass joined to that button's own path,
        // searched under the object tagged m_Tag; if Find returns null, reading .gameObject
        // throws.
        GameObject roomObj = GameObject.FindWithTag(m_Tag);
        m_ButtonObj[0] = roomObj.transform.Find(m_ObjKyotsuPass + m_Button1Pass).gameObject;
        m_ButtonObj[1] = roomObj.transform.Find(m_ObjKyotsuPass + m_Button2Pass).gameObject;
        m_ButtonObj[2] = roomObj.transform.Find(m_ObjKyotsuPass + m_Button3Pass).gameObject;
        m_ButtonObj[3] = roomObj.transform.Find(m_ObjKyotsuPass + m_Button4Pass).gameObject;

        //数を設定
        for (int i = 0; i < ApplicationController.shikakeTakasa4Pass.Length; ++i)
        {
            // Restores the marks from the saved digits; SetImage ignores indices above 3, so only
            // the first four entries matter.
            SetImage(i);
        }
    }

    /// <summary>
    /// Shows the buttons and marks and asks the UI controller to show the lock image.
    /// </summary>
    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
        m_GrpMemoriObj.SetActive(true);
    }

    public void OnOKButton()
    {
        // Until the hint event m_HintNo is recorded, every answer is refused with the lock sound,
        // even a correct one.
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
            // Only the button group is hidden, so the marks stay lit on the solved combination.
            ApplicationController.SaveEventInfoProc(m_EventNo);

            if (m_OnMoveScreenAfterUnlock)
            {
                GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
                // The coroutine waits one second, then asks the wall panel to go to screen
                // m_MoveScreenNo.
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
        if (m_OnButton)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // Original local position, kept so the second tween returns the button exactly there.
        Vector3 tmpPos = m_ButtonObj[_buttonNo].transform.localPosition;

        Vector3 moveVec = SetMoveValue(_buttonNo);

        // The compound assignment moves the button at once and pos receives that new position; the
        // sequence then tweens to the same spot for 0.05 s and back to tmpPos for 0.05 s.
        Vector3 pos = m_ButtonObj[_buttonNo].transform.localPosition += moveVec;

        Sequence sequence = DOTween.Sequence();
        sequence.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(pos, 0.05f));
        // The digit changes only once the button is back home, so the marks update after the
        // animation and m_OnButton is released last.
        sequence.Append(m_ButtonObj[_buttonNo].transform.DOLocalMove(tmpPos, 0.05f).OnComplete(() =>
        {
            //押した数を上げる
            if (_buttonNo == 0)
            {
                ApplicationController.shikakeTakasa4Pass[_buttonNo] = CountUpProc(ApplicationController.shikakeTakasa4Pass[0]);
            }
            else if(_buttonNo == 1)
            {
                ApplicationController.shikakeTakasa4Pass[_buttonNo] = CountUpProc(ApplicationController.shikakeTakasa4Pass[1]);
            }
            else if (_buttonNo == 2)
            {
                ApplicationController.shikakeTakasa4Pass[_buttonNo] = CountUpProc(ApplicationController.shikakeTakasa4Pass[2]);
            }
            else if (_buttonNo == 3)
            {
                ApplicationController.shikakeTakasa4Pass[_buttonNo] = CountUpProc(ApplicationController.shikakeTakasa4Pass[3]);
            }

            //目盛りの数を表示させる
            SetImage(_buttonNo);
            m_OnButton = false;
        }));
    }

    /// <summary>
    /// 押したボタンの移動値のセット
    /// </summary>
    Vector3 SetMoveValue(int _ButtonNo)
    {
        Vector3 moveVec = Vector3.zero;

        switch (OsuHoko)
        {
            case Hoko.forward:
                // transform.forward and transform.right are the button's unit axes scaled by
                // m_MoveValue, so with 0.05 the push is 0.05 units long.
                moveVec = m_ButtonObj[_ButtonNo].transform.forward * m_MoveValue;
                break;
            case Hoko.back:
                moveVec = m_ButtonObj[_ButtonNo].transform.forward * -m_MoveValue;
                break;
            case Hoko.right:
                moveVec = m_ButtonObj[_ButtonNo].transform.right * m_MoveValue;
                break;
            case Hoko.left:
            // Any value outside the four listed falls back to the left push.
            default:
                moveVec = m_ButtonObj[_ButtonNo].transform.right * -m_MoveValue;
                break;
        }

        return moveVec;
    }

    /// <summary>
    /// Steps a digit through 0, 1, 2, 3, 4 and wraps 4 back to 0, giving five states for four
    /// marks.
    /// </summary>
    int CountUpProc(int _count)
    {
        _count += 1;
        if (_count > 4)
        {
            _count = 0;
        }

        return _count;
    }

    /// <summary>
    /// Picks the mark array that matches the dial; an index outside 0 to 3 changes nothing.
    /// </summary>
    void SetImage(int _buttonNo)
    {
        if(_buttonNo == 0)
        {
            SetImageProc(m_Memori1Obj, ApplicationController.shikakeTakasa4Pass[_buttonNo]);
        }
        else if(_buttonNo == 1)
        {
            SetImageProc(m_Memori2Obj, ApplicationController.shikakeTakasa4Pass[_buttonNo]);
        }
        else if(_buttonNo == 2)
        {
            SetImageProc(m_Memori3Obj, ApplicationController.shikakeTakasa4Pass[_buttonNo]);
        }
        else if(_buttonNo == 3)
        {
            SetImageProc(m_Memori4Obj, ApplicationController.shikakeTakasa4Pass[_buttonNo]);
        }
    }

    /// <summary>
    /// Lights the first _count entries and hides the rest. For a count of 3, entries 0, 1 and 2 are
    /// shown and entry 3 is hidden; 0 hides all and 4 shows all.
    /// </summary>
    void SetImageProc(GameObject[] _objTBL, int _count)
    {
        for (int i = 0; i < _objTBL.Length; ++i)
        {
            if (i < _count)
            {
                _objTBL[i].SetActive(true);
            }
            else
            {
                _objTBL[i].SetActive(false);
            }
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
}
