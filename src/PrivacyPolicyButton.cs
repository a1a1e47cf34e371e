/*
 * Opens the privacy policy page on every tap, with no sound and no repeat guard.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PrivacyPolicyButton : MonoBehaviour
{
    public void OnPrivacyPolicyButton()
    {
        Application.OpenURL("https://games.example/escape-games_privacy-policy");
    }
}
