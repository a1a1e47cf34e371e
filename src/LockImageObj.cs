/*
 * Swaps a lock image between its locked and unlocked sprites; only unlocking plays the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockImageObj : MonoBehaviour
{
    // Inspector設定
    [SerializeField]
    private Image m_LockImage;              // LockKeyOBJに含まれているLockImageOBJ
    [SerializeField]
    private Sprite m_LockSprite;            // Lock画像
    [SerializeField]
    private Sprite m_UnLockSprite;          // Unlock画像
    [SerializeField]
    private AudioSource m_AudioSource;      // TreasureBox SE


    // ----------------------
    // Unlock画像に変更の処理
    // ----------------------
    private void UnlockKey()
    {
        m_LockImage.sprite = m_UnLockSprite;
        m_AudioSource.Play();
    }

    // ---------------------
    // Lock画像に変更の処理
    // ---------------------
    private void LockKey()
    {
        // Relocking is silent and leaves any unlock sound that is still playing running.
        m_LockImage.sprite = m_LockSprite;
    }
}
