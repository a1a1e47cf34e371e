/*
 * Toggles the shared sound setting and tells the audio mixer controller to mute or unmute. It then
 * saves the choice to PlayerPrefs and refreshes this button's icon. It also refreshes the icon on
 * the object tagged MenuMusicButton, so both buttons show the same state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MusicButton : MonoBehaviour
{
    public GameObject m_OnImageObj;
    public GameObject m_OffImageObj;

    private bool m_OnButton = false;

    private void OnEnable()
    {
        SetButtonImage();
    }

    private void SetButtonImage()
    {
        
        // Any soundOn value other than SOUND_ON shows the off icon.
        if (ApplicationController.soundOn == Const.Sound.SOUND_ON)
        {
            m_OnImageObj.SetActive(true);
            m_OffImageObj.SetActive(false);
        } else
        {
            m_OnImageObj.SetActive(false);
            m_OffImageObj.SetActive(true);
        }
    }

    public void OnMusicButton()
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;
        // Any value other than SOUND_ON counts as off, so such a tap turns sound on and unmutes.
        if (ApplicationController.soundOn == Const.Sound.SOUND_ON)
        {
            ApplicationController.soundOn = Const.Sound.SOUND_OFF;
            var audioMixerController = GameObject.FindWithTag("AudioMixerController");
            audioMixerController.SendMessage("MuteSoundVolume");
        }
        else
        {
            ApplicationController.soundOn = Const.Sound.SOUND_ON;
            var audioMixerController = GameObject.FindWithTag("AudioMixerController");
            audioMixerController.SendMessage("UnmuteSoundVolume");
        }
        SetButtonImage();
        // Save writes the preference at once, so the choice holds even if the app quits right
        // after the tap.
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SoundOn, ApplicationController.soundOn);
        PlayerPrefs.Save();
        // Sent after the new value is stored, so the menu icon reads the updated soundOn.
        var menuMusicButton = GameObject.FindWithTag("MenuMusicButton");
        menuMusicButton.SendMessage("SetButtonImage");
        m_OnButton = false;
    }
}
