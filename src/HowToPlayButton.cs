/*
 * Plays the tap sound and punches the child image. Only after the punch ends does it ask the
 * UIController-tagged object to show the how-to-play board. Until then the flag blocks further
 * taps.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HowToPlayButton : MonoBehaviour
{
    //二重押し防止
    private bool m_OnButton = false;

    public void OnHowToPlayButton()
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;
        var audioMixerController = GameObject.FindWithTag("AudioMixerController");
        audioMixerController.SendMessage("PlayTapSound");
        GameObject image = transform.Find("Image").gameObject;
        // The image swells by up to 0.5 on each axis and springs back over 0.2 seconds.
        image.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1).OnComplete(() =>
        {
            var uiController = GameObject.FindWithTag("UIController");
            uiController.SendMessage("DispHowToPlayBoard");
            m_OnButton = false;

        });
    }
}
