/*
 * Shows the on or off icon for the shared sound setting each time the button is enabled. A tap,
 * unless movement is locked, plays the system tap sound and asks the UIController to show the
 * sound board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuMusicButton : MonoBehaviour
{
    public GameObject m_OnImageObj;
    public GameObject m_OffImageObj;

    private bool m_OnButton = false;

    private void OnEnable()
    {
        SetButtonImage();
    }

    /// <summary>
    /// Exactly one icon is active; any soundOn value other than SOUND_ON shows the off icon.
    /// Although private, this can be reached by SendMessage, which MusicButton uses through the
    /// MenuMusicButton tag.
    /// </summary>
    private void SetButtonImage()
    {

        if (ApplicationController.soundOn == Const.Sound.SOUND_ON)
        {
            m_OnImageObj.SetActive(true);
            m_OffImageObj.SetActive(false);
        }
        else
        {
            m_OnImageObj.SetActive(false);
            m_OffImageObj.SetActive(true);
        }
    }

    public void OnMusicButton()
    {
        if (ApplicationController.onMoveLock)
        {
            return;
        }
        if (m_OnButton)
        {
            return;
        }
        var audioMixerController = GameObject.FindWithTag("AudioMixerController");
        audioMixerController.SendMessage("PlaySystemButtonTapSound");
        m_OnButton = true;
        var uiController = GameObject.FindWithTag("UIController");
        uiController.SendMessage("DispSoundBoard");
        m_OnButton = false;
    }
}
