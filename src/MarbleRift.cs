/*
 * Rises linearly to local Y 3.3 over 13 seconds from Start, then destroys its own GameObject.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 加工エリアのビー玉の裂け目
/// </summary>
public class MarbleRift : MonoBehaviour
{
    void Start()
    {
        gameObject.transform
            .DOLocalMoveY(3.3f, 13.0f)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                Destroy(gameObject);
            });
    }
}
