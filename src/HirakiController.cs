/*
 * Rotates a single or double hinged door between the closed local rotations captured in Awake and
 * the configured open Euler angles. OpenHiraki and CloseHiraki play a sound and tween with
 * DOTween, moving both leaves together when m_OnDoubleHiraki is set. They also toggle the shared
 * m_OnOpen flag that stops repeats. OpenStateHiraki and CloseStateHiraki snap the rotation
 * instantly without sound or flag change, which RestoreStateHiraki later reverses from the flag.
 * SetInitProc picks the starting state from an event entry.
 */
using UnityEngine;
using DG.Tweening;

public class HirakiController : MonoBehaviour
{
    [SerializeField] private GameObject m_Hiraki1Obj;      // １つ目の開き戸
    [SerializeField] private GameObject m_Hiraki2Obj;      // ２つ目の開き戸
    /// <summary>
    /// When false, m_Hiraki2Obj and m_OpenAngle2 are never read and may be left empty.
    /// </summary>
    [SerializeField] private bool m_OnDoubleHiraki;        // Double開き戸の有無

    /// <summary>
    /// Absolute local Euler angles in degrees, not offsets from the closed rotation.
    /// </summary>
    [SerializeField] private Vector3 m_OpenAngle1;        // 開いた状態の回転角１
    [SerializeField] private Vector3 m_OpenAngle2;        // 開いた状態の回転角２
    [Space]
    [SerializeField] private float m_OpenTime = 1.0f;     // 開放時間

    [SerializeField] private bool m_OnOpenEvent;          // イベント管理で開けておきたい場合ONする
    [SerializeField] private int m_EventNo;               // イベント管理Noを代入

    /// <summary>
    /// Read back from the quaternion, so values come out in the 0 to 360 range; -90 is stored as
    /// 270, the same rotation.
    /// </summary>
    private Vector3 m_HirakiRotationBK1;                  // 閉じた状態の回転角退避１
    private Vector3 m_HirakiRotationBK2;                  // 閉じた状態の回転角退避２

    private bool m_OnOpen;                                // 開き戸開閉フラグ

    private void Awake()
    {
        // 開き戸の回転角を退避
        m_HirakiRotationBK1 = m_Hiraki1Obj.transform.localRotation.eulerAngles;
        if (m_OnDoubleHiraki)
        {
            m_HirakiRotationBK2 = m_Hiraki2Obj.transform.localRotation.eulerAngles;
        }
    }

    // 初期化処理
    private void SetInitProc()
    {
        m_OnOpen = false;

        if (m_OnOpenEvent)
        {
            if (ApplicationController.eventInfo[m_EventNo])
            {
                // 開けておく指定の場合その状態にする
                OpenStateHiraki();
                m_OnOpen = true;
            }
            else
            {
                CloseStateHiraki();
                m_OnOpen = false;
            }
        }
        else
        {
            // 固定指定の場合、閉鎖状態で初期化
            CloseStateHiraki();
            m_OnOpen = false;
        }
    }

    // 開き戸開放処理
    private void OpenHiraki()
    {
        if (m_OnOpen == true) return;

        m_OnOpen = true;

        SoundProc();

        // 開き戸開放
        if (m_OnDoubleHiraki == true)
        {
            // 両開きの開放処理

            // 2つ同時に回転
            Sequence s = DOTween.Sequence();
            // RotateMode.Fast turns by the shortest route to the target rather than through the
            // full angle difference.
            s.Append(m_Hiraki1Obj.transform.DOLocalRotate(m_OpenAngle1, m_OpenTime, RotateMode.Fast));
            // Join starts the second leaf together with the first instead of after it.
            s.Join(m_Hiraki2Obj.transform.DOLocalRotate(m_OpenAngle2, m_OpenTime, RotateMode.Fast));
        }
        else
        {
            // 片開きの開放処理

            Sequence s = DOTween.Sequence();
            s.Append(m_Hiraki1Obj.transform.DOLocalRotate(m_OpenAngle1, m_OpenTime, RotateMode.Fast));
        }
    }

    protected virtual void SoundProc()
    {
        var audioObj = GameObject.FindWithTag("AudioMixerController");
        audioObj.SendMessage("PlayOpenHirakidoSound");
    }

    // 開き戸閉鎖処理
    private void CloseHiraki()
    {
        if (m_OnOpen == false) return;

        m_OnOpen = false;

        SoundProc();

        // 開き戸閉鎖
        if (m_OnDoubleHiraki == true)
        {
            // 両開きの閉鎖処理

            // 2つ同時に回転
            Sequence s = DOTween.Sequence();
            // Closing uses m_OpenTime as well; there is no separate close time.
            s.Append(m_Hiraki1Obj.transform.DOLocalRotate(m_HirakiRotationBK1, m_OpenTime, RotateMode.Fast));
            s.Join(m_Hiraki2Obj.transform.DOLocalRotate(m_HirakiRotationBK2, m_OpenTime, RotateMode.Fast));
        }
        else
        {
            // 片開きの閉鎖処理

            Sequence s = DOTween.Sequence();
            s.Append(m_Hiraki1Obj.transform.DOLocalRotate(m_HirakiRotationBK1, m_OpenTime, RotateMode.Fast));
        }
    }

    // 開き戸開放状態にする
    private void OpenStateHiraki()
    {
        m_Hiraki1Obj.transform.localRotation = Quaternion.Euler(m_OpenAngle1);

        if (m_OnDoubleHiraki == true)
        {
            // Only the second leaf is conditional; the first is always set.
            m_Hiraki2Obj.transform.localRotation = Quaternion.Euler(m_OpenAngle2);
        }
    }

    // 開き戸閉鎖状態にする
    private void CloseStateHiraki()
    {
        m_Hiraki1Obj.transform.localRotation = Quaternion.Euler(m_HirakiRotationBK1);

        if (m_OnDoubleHiraki == true)
        {
            m_Hiraki2Obj.transform.localRotation = Quaternion.Euler(m_HirakiRotationBK2);
        }
    }

    // 状態復帰処理
    private void RestoreStateHiraki()
    {
        if (m_OnOpen == true)
        {
            OpenStateHiraki();
        }
        else
        {
            CloseStateHiraki();
        }
    }
}
