/*
 * Spins a gear the way Haguruma does, but also counts spin time in one-second ticks and, once
 * armed, reports to the object tagged RoomController on the next tick. StartKaiten resets the
 * rotation, the timer and the arm flag, and StartCheckPoint arms the report. Update calls
 * CheckPointTime each time the counted time reaches a second, and that method sends
 * KaitenMatoHaguruma once and then disarms itself.
 */
using UnityEngine;

/// <summary>
/// ステージ：初級の立体作品の歯車
/// </summary>
public class HagurumaSho1 : MonoBehaviour
{
    /// <summary>
    /// 回転軸を選択
    /// </summary>
    public enum KaitenAngle
    {
        x,
        y,
        z,
    }

    /// <summary>
    /// 回転スピード
    /// </summary>
    [SerializeField]
    private float m_Speed = 1.0f;

    /// <summary>
    /// 回転角度
    /// </summary>
    [SerializeField]
    private float m_Kakudo = 30.0f;

    /// <summary>
    /// 回転軸選択
    /// </summary>
    public KaitenAngle Type;

    /// <summary>
    /// 角度
    /// </summary>
    private Vector3 m_HagurumaKaitenAngle;

    /// <summary>
    /// 回転中であるかのフラグ
    /// </summary>
    private bool m_OnKaiten;

    /// <summary>
    /// 回転中の経過時間
    /// </summary>
    private float m_Timer;

    /// <summary>
    /// 途中の中継地点での処理のためのフラグ
    /// </summary>
    private bool m_OnStartCheckPoint;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        m_OnKaiten = false;
        if (Type == KaitenAngle.x)
        {
            m_HagurumaKaitenAngle = new Vector3(m_Kakudo, 0.0f, 0.0f);
        }
        else if (Type == KaitenAngle.y)
        {
            m_HagurumaKaitenAngle = new Vector3(0.0f, m_Kakudo, 0.0f);
        }
        else
        {
            m_HagurumaKaitenAngle = new Vector3(0.0f, 0.0f, m_Kakudo);
        }
    }

    /// <summary>
    /// 勝手にUpdate
    /// </summary>
    private void Update()
    {
        if (m_OnKaiten == true)
        {
            gameObject.transform.Rotate(m_HagurumaKaitenAngle * Time.deltaTime * m_Speed);
            // The timer only advances while spinning, so a stopped gear never reports.
            m_Timer += Time.deltaTime;
            if (m_Timer >= 1.0f)
            {
                // The timer is set to zero rather than reduced by one, so the leftover fraction is
                // dropped. For example, arming at 0.7 s into a tick sends the report about 0.3 s
                // later.
                m_Timer = 0.0f;
                CheckPointTime();
            }
        }
    }

    /// <summary>
    /// 回転開始
    /// </summary>
    private void StartKaiten()
    {
        gameObject.transform.localRotation = Quaternion.identity;
        m_Timer = 0.0f;
        // Clearing the arm flag here stops a report armed in an earlier run from firing in a new
        // one.
        m_OnStartCheckPoint = false;
        m_OnKaiten = true;
    }

    /// <summary>
    /// 回転終了
    /// </summary>
    private void StopKaiten()
    {
        gameObject.transform.localRotation = Quaternion.identity;
        // m_OnStartCheckPoint and m_Timer are left as they are here; the next StartKaiten clears
        // them.
        m_OnKaiten = false;
    }

    /// <summary>
    /// 回転をある程度で止める
    /// </summary>
    private void StartCheckPoint()
    {
        m_OnStartCheckPoint = true;
    }

    /// <summary>
    /// ある程度回転したので回転をやめる処理
    /// </summary>
    private void CheckPointTime()
    {
        if (m_OnStartCheckPoint == true)
        {
            // The flag is cleared before sending, so the message goes out once per arming.
            m_OnStartCheckPoint = false;
            GameObject.FindWithTag("RoomController").SendMessage("KaitenMatoHaguruma");
        }
    }

}
