/*
 * Plays the tap sound and punches the button itself by 0.2. After that it sends StartLoadGame to
 * the UIController-tagged object, and the flag blocks repeat taps until the punch ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LoadGameButton : MonoBehaviour
{
    //二重押し防止
    private bool m_OnButton = false;

    public void OnLoadGameButton()
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;
        var audioMixerController = GameObject.FindWithTag("AudioMixerController");
        audioMixerController.SendMessage("PlayTapSound");
        transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f, 1).OnComplete(() =>
        {
            var uiController = GameObject.FindWithTag("UIController");
            uiController.SendMessage("StartLoadGame");
            m_OnButton = false;
        });
    }
}
