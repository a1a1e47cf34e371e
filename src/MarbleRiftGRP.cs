using DG.Tweening;
using UnityEngine;

/// <summary>
/// ビー玉加工の最初の裂け目の動く床
/// </summary>
public class MarbleRiftGRP : MonoBehaviour
{
    /// <summary>
    /// 最初の位置
    /// </summary>
    private Vector3 m_StartPos;

    /// <summary>
    /// 移動位置
    /// </summary>
    private Vector3 m_EndPos;

    /// <summary>
    /// 移動中かの判断フラグ
    /// </summary>
    private bool m_OnMove;

    /// <summary>
    /// 移動時の経過時間
    /// </summary>
    private float m_Timer;

    /// <summary>
    /// 初期化
    /// </summary>
    void Start()
    {
        m_StartPos = gameObject.transform.localPosition;
        m_EndPos = m_StartPos;
        m_EndPos.y = 3.3f;
        m_OnMove = false;
    }

    /// <summary>
    /// 移動が開始されたら、勝手にUpdateする
    /// </summary>
    private void Update()
    {
        if (m_OnMove == true)
        {
            m_Timer += Time.deltaTime * 0.0769f;  // 何秒で移動するか
            if (m_Timer > 1.0f)
            {
                m_Timer = 1.0f;
                m_OnMove = false;
            }
            gameObject.transform.localPosition = Vector3.Lerp(m_StartPos, m_EndPos, m_Timer);
        }
    }

    /// <summary>
    /// 移動を終了して最初の位置に戻す
    /// </summary>
    private void StopRift()
    {
        m_OnMove = false;
        gameObject.transform.localPosition = m_StartPos;
    }
    
    /// <summary>
    /// 移動開始
    /// </summary>
    private void MoveRift()
    {
        gameObject.transform.localPosition = m_StartPos;
        m_Timer = 0.0f;
        m_OnMove = true;
    }
}
