/*
 * Forwards taps to the PanelWall-tagged object as OnRightButton. It hides or shows its
 * child image when sent HideButton or UnHideButton messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightButton : MonoBehaviour
{
    private Image m_RightImage;
    void Start()
    {
        m_RightImage = transform.Find("Image").GetComponent<Image>();
    }

    public void OnRightButton()
    {
        GameObject panelWall = GameObject.FindWithTag("PanelWall");
        panelWall.SendMessage("OnRightButton");
    }

    //ボタン非表示
    private void HideButton()
    {
        // Only the Image component is switched off, so the object and its button stay active.
        m_RightImage.enabled = false;
    }

    //ボタン表示
    private void UnHideButton()
    {
        m_RightImage.enabled = true;
    }
}
