/*
 * Slides this object along one local axis between the closed position recorded in Awake and an
 * open position offset by m_MoveDistance. OpenHikidashi and CloseHikidashi play a sound and tween
 * the move with DOTween, guarded by the shared m_OnOpen flag. The State methods snap the position
 * without sound and leave the flag alone. RestoreStateHikidashi then puts the object back where
 * the flag says, and SetInitProc sets both position and flag from an event entry.
 */
using UnityEngine;
using DG.Tweening;

// 引き出し開閉コントロール
public class HikidashiController : MonoBehaviour
{
    // 引き出し開閉方向
    public enum m_OpenDirection
    {
        x,	// X方向
        y,	// Y方向
        z,  // Z方向
    }
    // 開放方向
    public m_OpenDirection Type;


    /// <summary>
    /// Added to the chosen axis, so a negative value opens the other way.
    /// </summary>
    public float m_MoveDistance;      // 引き出し移動距離

    public float m_OpenTime = 1.0f;     // 開放時間
    public float m_CloseTime = 1.0f;     // 閉鎖時間

    public bool m_OnOpenEvent;        // イベント管理で開けておきたい場合ONする
    public int m_EventNo;             // イベント管理Noを代入

    private Vector3 m_OpenPos;        // 開いた状態の引き出し座標
    private Vector3 m_PosBK;          // 引き出し座標の保存退避

    private bool m_OnOpen;            // 引き出し開閉フラグ

    private void Awake()
    {
        // 引き出しの開放ポジションを算出
        m_OpenPos = this.gameObject.transform.localPosition;
        // Any Type other than x or y falls to z; for y with distance 0.2 and closed position (1,
        // 0.5, 0) the open position is (1, 0.7, 0).
        if (Type == m_OpenDirection.x)
        {
            m_OpenPos.x += m_MoveDistance;
        }
        else if (Type == m_OpenDirection.y)
        {
            m_OpenPos.y += m_MoveDistance;
        }
        else
        {
            m_OpenPos.z += m_MoveDistance;
        }

        // 引き出しの閉鎖ポジションを保存
        m_PosBK = this.gameObject.transform.localPosition;
    }

    // 初期化処理
    private void SetInitProc()
    {
        m_OnOpen = false;

        if (m_OnOpenEvent)
        {
            // m_EventNo must be a valid index into eventInfo, whose entry decides open or closed.
            if (ApplicationController.eventInfo[m_EventNo])
            {
                // 開けておく指定の場合その状態にする
                this.gameObject.transform.localPosition = m_OpenPos;
                m_OnOpen = true;
            }
            else
            {
                this.gameObject.transform.localPosition = m_PosBK;
                m_OnOpen = false;
            }
        }
        else
        {
            // 固定指定の場合、閉鎖状態で初期化
            this.gameObject.transform.localPosition = m_PosBK;
            m_OnOpen = false;
        }
    }

    // 引き出し開放処理
    private void OpenHikidashi()
    {
        // Skips the sound and the tween when already open.
        if (m_OnOpen == true) return;

        m_OnOpen = true;

        SoundProc();

        Sequence s = DOTween.Sequence();
        s.Append(this.gameObject.transform.DOLocalMove(m_OpenPos, m_OpenTime));
    }

    protected virtual void SoundProc()
    {
        var audioObj = GameObject.FindWithTag("AudioMixerController");
        audioObj.SendMessage("PlayOpenHikidashiSound");
    }

    // 引き出し閉鎖処理
    private void CloseHikidashi()
    {
        if (m_OnOpen == false) return;

        m_OnOpen = false;

        SoundProc();

        Sequence s = DOTween.Sequence();
        s.Append(this.gameObject.transform.DOLocalMove(m_PosBK, m_CloseTime));
    }

    // 引き出し開放状態にする
    private void OpenStateHikidashi()
    {
        // m_OnOpen is not changed, so RestoreStateHikidashi can later return the drawer to its
        // tracked state.
        this.gameObject.transform.localPosition = m_OpenPos;
    }

    // 引き出し閉鎖状態にする
    private void CloseStateHikidashi()
    {
        this.gameObject.transform.localPosition = m_PosBK;
    }

    // 状態復帰処理
    private void RestoreStateHikidashi()
    {
        if (m_OnOpen == true)
        {
            OpenStateHikidashi();
        }
        else
        {
            CloseStateHikidashi();
        }
    }
}
