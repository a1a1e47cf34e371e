/*
 * Turns this object by m_KaitenKakudo degrees about a fixed world axis through the position of
 * m_KaitenGridObj. Once Kaiten starts it, the turn is spread over frames in Update and then the
 * supplied callback is called. The pose captured in Awake is what SetInitProc restores.
 */
using UnityEngine;

public class KaitenController : MonoBehaviour
{
    // 回転中心となるオブジェクト
    public GameObject m_KaitenGridObj;

    // 回転方向
    public enum m_OpenDirection
    {
        up,
        down,
        left,
        right,
        forward,
        back,
    }
    public m_OpenDirection Type;
    private Vector3 m_Direction;

    public float m_KaitenKakudo;		// 回転角度
    public float m_Sokudo = 1.0f;       // 回転速度

    private Vector3 m_PosBK;            // 座標の保存退避
    private Quaternion m_RotateBK;      // 回転角度の保存退避

    private bool m_OnTurn;              // 回転中フラグ
    private float m_ZenkaiAngle;        // 前回のAngle
    private float m_Angle;              // 回転済み角度
    private float m_AngleZoukabun;      // 角度の増加量

    private onKaitenComplete m_KaitenCallback;

    private void Awake()
    {
        // Stays true only when no earlier branch matched, making back the fallback axis.
        bool onSonota = true;

        if (Type == m_OpenDirection.up)
        {
            m_Direction = Vector3.up;
            onSonota = false;
        }
        if (Type == m_OpenDirection.down)
        {
            m_Direction = Vector3.down;
            onSonota = false;
        }
        if (Type == m_OpenDirection.left)
        {
            m_Direction = Vector3.left;
            onSonota = false;
        }
        if (Type == m_OpenDirection.right)
        {
            m_Direction = Vector3.right;
            onSonota = false;
        }
        if (Type == m_OpenDirection.forward)
        {
            m_Direction = Vector3.forward;
            onSonota = false;
        }
        if (onSonota == true)
        {
            m_Direction = Vector3.back;
        }

        m_PosBK = this.gameObject.transform.localPosition;
        m_RotateBK = this.gameObject.transform.localRotation;

        InitProc();
    }

    void InitProc()
    {
        m_OnTurn = false;
    }

    // 初期化処理
    private void SetInitProc()
    {
        InitProc();

        this.gameObject.transform.localPosition = m_PosBK;
        this.gameObject.transform.localRotation = m_RotateBK;
    }

    void Update()
    {
        if (m_OnTurn == true)
        {
            m_ZenkaiAngle = m_Angle;
            // Each frame adds the full angle times deltaTime times m_Sokudo, so a turn lasts about
            // 1/m_Sokudo seconds whatever the angle.
            m_AngleZoukabun = m_KaitenKakudo * Time.deltaTime * m_Sokudo;
            m_Angle += m_AngleZoukabun;

            if (m_Angle >= m_KaitenKakudo)
            {
                m_OnTurn = false;
                // Clamps the last step: with 90 degrees, 89 already turned and a 1.5 step, m_Angle
                // reaches 90.5 and the object turns only 90 - 89 = 1, ending at exactly 90.
                float keisan = m_KaitenKakudo - m_ZenkaiAngle;
                this.gameObject.transform.RotateAround(m_KaitenGridObj.transform.position, m_Direction, keisan);
                // Invoked without a null check, so Kaiten needs a non-null callback.
                m_KaitenCallback();
            }
            else
            {
                this.gameObject.transform.RotateAround(m_KaitenGridObj.transform.position, m_Direction, m_AngleZoukabun);
            }
        }
    }

    public delegate void onKaitenComplete();

    public void Kaiten(onKaitenComplete callback)
    {
        m_KaitenCallback = callback;

        PlaySound();

        // Calling Kaiten mid-turn resets the count, so the object turns another full angle from
        // where it is and the earlier callback is dropped.
        m_Angle = 0.0f;
        m_OnTurn = true;
    }

    protected virtual void PlaySound()
    {
        var audioObj = GameObject.FindWithTag("AudioMixerController");
        audioObj.SendMessage("PlayButtonTapSound");
    }
}
