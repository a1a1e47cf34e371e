/*
 * Runs a 2×2 picture lock on UI images. Each of four buttons cycles its cell through four sprites,
 * and the chosen index is stored in ApplicationController.shikakeZukei2x2Pass. Awake hides the
 * controls and draws each cell from the saved indices. OnOKButton unlocks when all four indices
 * equal m_Ango, recording m_EventNo and optionally changing screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitShikakeZukei2x2 : MonoBehaviour
{
    public int m_EventNo;
    public bool m_OnHint;
    public int m_HintNo;
    public bool m_OnMoveScreenAfterUnlock;
    public int m_MoveScreenNo;

    private GameObject m_GrpButtonObj;
    private GameObject m_GrpZukeiObj;

    public int[] m_Ango = new int[4];

    /// <summary>
    /// Sprites indexed by cell value 0 to 3; it needs four entries, since the values reach 3.
    /// </summary>
    public Sprite[] m_ZukeiSprite = new Sprite[4];

    private Image[] m_ZukeiImage = new Image[4];

    void Awake()
    {
        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpZukeiObj = this.gameObject.transform.Find("GrpZukei").gameObject;
        // Cells are found by fixed child paths under this object's GrpZukei.
        m_ZukeiImage[0] = this.gameObject.transform.Find("GrpZukei/Image1").GetComponent<Image>();
        m_ZukeiImage[1] = this.gameObject.transform.Find("GrpZukei/Image2").GetComponent<Image>();
        m_ZukeiImage[2] = this.gameObject.transform.Find("GrpZukei/Image3").GetComponent<Image>();
        m_ZukeiImage[3] = this.gameObject.transform.Find("GrpZukei/Image4").GetComponent<Image>();

        m_GrpButtonObj.SetActive(false);
        m_GrpZukeiObj.SetActive(false);

        for (int i = 0; i < m_ZukeiImage.Length; ++i)
        {
            // Saved values must already lie in 0 to 3 to index the sprite array.
            m_ZukeiImage[i].sprite = m_ZukeiSprite[ApplicationController.shikakeZukei2x2Pass[i]];
        }
    }

    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
        m_GrpZukeiObj.SetActive(true);
    }

    public void OnOKButton()
    {
        // Until the hint event m_HintNo is recorded, even a correct answer is refused.
        if (m_OnHint && ApplicationController.eventInfo[m_HintNo] == false)
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            return;
        }

        if (ApplicationController.shikakeZukei2x2Pass[0] == m_Ango[0] &&
            ApplicationController.shikakeZukei2x2Pass[1] == m_Ango[1] &&
            ApplicationController.shikakeZukei2x2Pass[2] == m_Ango[2] &&
            ApplicationController.shikakeZukei2x2Pass[3] == m_Ango[3])
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            // Only the buttons are hidden, so the solved pictures stay on screen.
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
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // The value is advanced first and the sprite swapped to match, so the picture always shows
        // the stored value.
        ApplicationController.shikakeZukei2x2Pass[_buttonNo] = CountUpButtonNo(ApplicationController.shikakeZukei2x2Pass[_buttonNo]);
        m_ZukeiImage[_buttonNo].sprite = m_ZukeiSprite[ApplicationController.shikakeZukei2x2Pass[_buttonNo]];
    }

    /// <summary>
    /// Steps through 0, 1, 2, 3 and wraps 3 back to 0, one state per sprite.
    /// </summary>
    int CountUpButtonNo(int _buttonNo)
    {
        _buttonNo += 1;
        if (_buttonNo > 3)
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

    public void OnButton4()
    {
        ButtonProc(3);
    }
}
