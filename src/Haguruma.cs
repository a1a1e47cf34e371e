/*
 * Spins a gear about one chosen local axis while a flag is set, and puts it back to its rest
 * rotation when it is started, stopped or re-enabled. Start turns the axis choice and m_Kakudo
 * into an angular-velocity vector. Update applies that vector each frame, scaled by m_Speed. The
 * other private methods only flip the flag or set an exact rotation.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 歯車（加工エリアのベベルギアを回す）
/// </summary>
public class Haguruma : MonoBehaviour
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
    /// 回転軸の選択
    /// </summary>
    public KaitenAngle Type;

    /// <summary>
    /// 回転角度
    /// </summary>
    private Vector3 m_HagurumaKaitenAngle;

    /// <summary>
    /// 回転中かのフラグ
    /// </summary>
    private bool m_OnKaiten;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        m_OnKaiten = false;
        // Any value other than x or y falls to the z branch. The vector is built once here, so
        // changing Type or m_Kakudo later doesn't change the spin.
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
    /// メイン画面にもう一度来た時？
    /// </summary>
    private void OnEnable()
    {
        // OnEnable runs on every re-enable, so the gear always comes back stopped at identity,
        // whatever state it was disabled in.
        m_OnKaiten = false;
        gameObject.transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// 勝手にUpdate、ゴリゴリ回る
    /// </summary>
    private void Update()
    {
        if (m_OnKaiten == true)
        {
            // The rate is m_Kakudo × m_Speed degrees per second; with the defaults 30 × 1, a 0.5 s
            // frame turns 15 degrees. Rotate works in local space by default.
            gameObject.transform.Rotate(m_HagurumaKaitenAngle * Time.deltaTime * m_Speed);
        }
    }

    /// <summary>
    /// 回転開始
    /// </summary>
    private void StartKaiten()
    {
        // Resetting first makes every run begin from the same orientation.
        gameObject.transform.localRotation = Quaternion.identity;
        m_OnKaiten = true;
    }

    /// <summary>
    /// 回転終了
    /// </summary>
    private void StopKaiten()
    {
        gameObject.transform.localRotation = Quaternion.identity;
        m_OnKaiten = false;
    }

    /// <summary>
    /// ヒント時の停止
    /// </summary>
    /// <param name="_kakudo">石の位置から決まる特定の角度</param>
    private void HintStop(float _kakudo)
    {
        m_OnKaiten = false;
        // Sets an absolute local angle on the chosen axis, replacing any spin built up so far; for
        // example, _kakudo 90 with Type y gives Euler (0, 90, 0).
        if (Type == KaitenAngle.x)
        {
            gameObject.transform.localRotation = Quaternion.Euler(new Vector3(_kakudo, 0.0f, 0.0f));
        }
        else if (Type == KaitenAngle.y)
        {
            gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, _kakudo, 0.0f));
        }
        else
        {
            gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, _kakudo));
        }
    }

    /// <summary>
    /// ヒントでうごかなかった時のもう一度起動
    /// </summary>
    private void HintReStart()
    {
        // Unlike StartKaiten, this keeps the current rotation, so the gear resumes from the hint
        // angle.
        m_OnKaiten = true;
    }
}
