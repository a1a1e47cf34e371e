/*
 * Drives screen navigation: each screen is a prefab loaded from Resources by number and placed
 * under m_PanelWallCanvasParent. ScreenButtonProc is the one path that changes screens; it records
 * the previous and current numbers in ApplicationController, destroys the old screen and clears
 * the targets. SetMoveButton or SetBackButton then supplies new targets, and DispMoveButton shows
 * the buttons whose targets are non-zero. The shared onMoveLock flag blocks left, right and back
 * taps.
 */
using UnityEngine;

public class PanelWall : MonoBehaviour
{
    [SerializeField]
    private RectTransform m_PanelWallCanvasParent;

    [SerializeField]
    private GameObject m_LeftButtonObj;

    [SerializeField]
    private GameObject m_RightButtonObj;

    [SerializeField]
    private GameObject m_BackButtonObj;

    /// <summary>
    /// Target screen numbers; 0 means none, which hides that button in DispMoveButton and makes its
    /// tap return early.
    /// </summary>
    private int m_LeftNo;
    private int m_RightNo;
    private int m_BackNo;
    /// <summary>
    /// Back options copied from MoveButtonInfo; ScreenButtonProc does not clear them, but they only
    /// act once m_BackNo is non-zero again.
    /// </summary>
    private bool m_OnEventBack;
    private int m_EventNo;
    private int m_EventBackNo;
    private bool m_OnBeforeBack;
    private bool m_OnBackSendMessage;
    private string m_BackSendTag;
    private string m_BackSendMessage;

    private void GameStartInitProc()
    {
        // On the onAspect34 layout the side buttons move to x = -310 and 310; otherwise their
        // scene positions are kept.
        if (ApplicationController.onAspect34)
        {
            m_LeftButtonObj.transform.localPosition = new Vector3(-310, 0.0f, 0.0f);
            m_RightButtonObj.transform.localPosition = new Vector3(310, 0.0f, 0.0f);
        }
        OnScreenButton(100);  //表示するスクリーンNoは100に設定。
    }

	private void SetMoveButton(MoveButtonInfo _info)
    {
        m_LeftNo = _info.leftNo;
        m_RightNo = _info.rightNo;
        m_BackNo = _info.backNo;
        m_OnEventBack = _info.onEventBack;
        m_EventNo = _info.eventNo;
        m_EventBackNo = _info.eventBackNo;
        m_OnBeforeBack = _info.onBeforeBack;
        m_OnBackSendMessage = _info.onBackSendMessage;
        m_BackSendTag = _info.backSendTag;
        m_BackSendMessage = _info.backSendMessage;
    }

    private void SetBackButton(int _screenNo)
    {
        m_BackNo = _screenNo;
    }


    private void DispMoveButton()
    {
        if (m_LeftNo == 0)
        {
            m_LeftButtonObj.SetActive(false);
        }
        else
        {
            m_LeftButtonObj.SetActive(true);
        }

        if (m_RightNo == 0)
        {
            m_RightButtonObj.SetActive(false);
        }
        else
        {
            m_RightButtonObj.SetActive(true);
        }

        if (m_BackNo == 0)
        {
            m_BackButtonObj.SetActive(false);
        }
        else
        {
            m_BackButtonObj.SetActive(true);
        }
    }

    private void UnDispMoveButton()
    {
        // The lock makes left, right and back taps return early; nothing in this class clears it.
        ApplicationController.onMoveLock = true;
        m_LeftButtonObj.SetActive(false);
        m_RightButtonObj.SetActive(false);
        m_BackButtonObj.SetActive(false);
    }

    public void OnLeftButton()
    {
        if (m_LeftNo == 0)
        {
            return;
        }

        OnScreenLeftRightButton(m_LeftNo);
    }

    private void OnScreenLeftRightButton(int _buttonNo)
    {
        if (ApplicationController.onMoveLock)
        {
            return;
        }

        ScreenButtonProc(_buttonNo);
    }

    public void OnRightButton()
    {
        if (m_RightNo == 0)
        {
            return;
        }

        OnScreenLeftRightButton(m_RightNo);
    }

    public void OnBackButton()
    {
        if (ApplicationController.onMoveLock)
        {
            return;
        }

        if (m_BackNo == 0)
        {
            return;
        }

        // Sent before the target is chosen, so it goes out on every back route, including the
        // event one.
        if (m_OnBackSendMessage)
        {
            GameObject.FindWithTag(m_BackSendTag).SendMessage(m_BackSendMessage);
        }

        if (m_OnEventBack && ApplicationController.eventInfo[m_EventNo])
        {
            ScreenButtonProc(m_EventBackNo);
            return;
        }

        if (m_OnBeforeBack)
        {
            // ScreenButtonProc stores the screen being left as beforeScreenNo, so going 5 → 7 and
            // then back shows 5 and leaves beforeScreenNo at 7.
            ScreenButtonProc(ApplicationController.beforeScreenNo);
        }
        else
        {
            ScreenButtonProc(m_BackNo);
        }
    }

    private void OnScreenButton(int _buttonNo)
    {
        ScreenButtonProc(_buttonNo);
    }

    private void ScreenButtonProc(int _buttonNo)
    {
        // Previous must be saved before current is overwritten; moving from 100 to 200 leaves
        // beforeScreenNo 100 and nowScreenNo 200.
        ApplicationController.beforeScreenNo = ApplicationController.nowScreenNo;
        ApplicationController.nowScreenNo = _buttonNo;
        ClearScreen();
        // Zeroed targets make left, right and back taps do nothing until SetMoveButton or
        // SetBackButton supplies new ones.
        m_LeftNo = 0;
        m_RightNo = 0;
        m_BackNo = 0;
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", false);
        string path = "Screen/Screen" + _buttonNo;
        GameObject nowScreenObj = Instantiate(Resources.Load(path)) as GameObject;
        // worldPositionStays false keeps the prefab's local layout, and the position is then reset
        // to the parent's origin.
        nowScreenObj.transform.SetParent(m_PanelWallCanvasParent, false);
        nowScreenObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    }


    private void ClearScreen()
    {
        // Destroy is deferred to the end of the frame, so the old children still exist while the
        // new screen is instantiated in the same call.
        foreach (Transform child in m_PanelWallCanvasParent.transform)
        {
            Destroy(child.gameObject);
        }
    }

    private void UnDispScreen()
    {
        foreach (Transform child in m_PanelWallCanvasParent.transform)
        {
            child.gameObject.SetActive(false);
        }
    }

    private void DispScreen()
    {
        foreach (Transform child in m_PanelWallCanvasParent.transform)
        {
            child.gameObject.SetActive(true);
        }
    }
}
