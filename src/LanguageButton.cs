/*
 * Plays the tap sound and punches the child image. Once the punch ends, it asks the
 * UIController-tagged object to show the language board. The flag ignores repeat taps until then.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LanguageButton : MonoBehaviour
{
    //二重押し防止
    private bool m_OnButton = false;

    public void OnLanguageButton()
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;
        var audioMixerController = GameObject.FindWithTag("AudioMixerController");
        audioMixerController.SendMessage("PlayTapSound");
        GameObject image = transform.Find("Image").gameObject;
        image.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1).OnComplete(() =>
        {
            var uiController = GameObject.FindWithTag("UIController");
            uiController.SendMessage("DispLanguageBoard");
            m_OnButton = false;

        });
    }
}
