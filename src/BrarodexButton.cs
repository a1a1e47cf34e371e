/*
 * Plays the tap sound and punches the child logo, then opens a store page when the punch ends. The
 * flag blocks repeat taps until then.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BrarodexButton : MonoBehaviour
{
    private bool m_OnButton;
    public void OnBrarodexButton()
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;
        var audioMixerController = GameObject.FindWithTag("AudioMixerController");
        audioMixerController.SendMessage("PlayTapSound");
        GameObject logo = transform.Find("Image").gameObject;
        logo.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1).OnComplete(() =>
        {
            m_OnButton = false;
            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        });
    }
}
