/*
 * Sends an OnScreenButton message with a screen number to the object tagged PanelWall when
 * pressed. When m_UseEvent is set, event flag m_EventNo chooses the target: m_ScreenNo while the
 * flag is false, m_EventScreenNo once it is true.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BackButton : MonoBehaviour
{
    public bool m_UseEvent;
    public int m_ScreenNo;
    public int m_EventNo;
    public int m_EventScreenNo;

    void Start()
    {
    }

    public void OnBackButton()
    {
		if(m_UseEvent)
        {
            if(ApplicationController.eventInfo[m_EventNo] == false)
            {
				BackScreen();
			}
            else
            {
                // Zero means no target, so with the event seen and m_EventScreenNo at 0 a press
                // does nothing.
                if(m_EventScreenNo != 0)
                {
					GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_EventScreenNo);
				}
            }
		}
        else
        {
            BackScreen();
        }
    }

	private void BackScreen()
    {
		if(m_ScreenNo != 0)
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_ScreenNo);
        }
    }
	
    /// <summary>
    /// HideButton and UnHideButton switch off or on both the button image and its child named
    /// Image, leaving the object itself active.
    /// </summary>
    private void HideButton()
    {
        Image buttonImage = gameObject.GetComponent<Image>();
        Image image = gameObject.transform.Find("Image").GetComponent<Image>();
        buttonImage.enabled = false;
        image.enabled = false;
    }

    private void UnHideButton()
    {
        Image buttonImage = gameObject.GetComponent<Image>();
        Image image = gameObject.transform.Find("Image").GetComponent<Image>();
        buttonImage.enabled = true;
        image.enabled = true;
    }
}
