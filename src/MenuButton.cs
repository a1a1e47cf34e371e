/*
 * Unless screen movement is locked, plays the system tap sound and asks the UIController-tagged
 * object to show the menu board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuButton : MonoBehaviour
{
    private bool m_OnButton;

    public void OnMenuButton()
    {
        // Checked first, so a tap during a locked move plays no sound.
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
        uiController.SendMessage("DispMenuBoard");
        m_OnButton = false;
    }
}
