/*
 * Animates two physical buttons in the room as quick presses. Each tap plays a sound, dips the
 * button 0.03 units down in local Y and raises it back, taking 0.05s each way. Start looks up both
 * objects under the room controller. Each button has its own busy flag, so both can animate at
 * once but neither restarts mid-press.
 */
using UnityEngine;
using System.Linq;
using DG.Tweening;

public class Screen661 : MonoBehaviour
{
    private GameObject m_BlueButtonObj;
    private GameObject m_GreenButtonObj;

    private bool m_OnBlue;
    private bool m_OnGreen;
    //=========================================================
    // 初期化処理
    //=========================================================
    private void Start()
    {
        GameObject _roomController = GameObject.FindWithTag("RoomController").gameObject;

        m_BlueButtonObj = _roomController.transform.Find("Washitsu/wa_shikake_hako_button1").gameObject;
        m_GreenButtonObj = _roomController.transform.Find("Washitsu/wa_shikake_hako_button4").gameObject;
    }
    //=========================================================
    // 青ボタン
    //=========================================================
    public void OnBlueButton()
    {
        if (m_OnBlue == true)
            return;

        m_OnBlue = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // The rest height is read fresh on each press, and the busy flag ensures the button has
        // returned to rest first. For example, y 0.50 dips to 0.47 and returns to 0.50.
        float _pos = m_BlueButtonObj.transform.localPosition.y;
        float _posDown = _pos - 0.03f;

        var _seq = DOTween.Sequence();
        _seq.Append(m_BlueButtonObj.transform.DOLocalMoveY(_posDown, 0.05f, false));
        // The return is appended rather than joined, so it starts only after the dip ends. The
        // flag clears after 0.1s in total.
        _seq.Append(m_BlueButtonObj.transform.DOLocalMoveY(_pos, 0.05f, false).OnComplete(() => {
            m_OnBlue = false;
        }));
    }
    //=========================================================
    // 緑ボタン
    //=========================================================
    public void OnGreenButton()
    {
        if (m_OnGreen == true)
            return;

        m_OnGreen = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        float _pos = m_GreenButtonObj.transform.localPosition.y;
        float _posDown = _pos - 0.03f;

        var _seq = DOTween.Sequence();
        _seq.Append(m_GreenButtonObj.transform.DOLocalMoveY(_posDown, 0.05f, false));
        _seq.Append(m_GreenButtonObj.transform.DOLocalMoveY(_pos, 0.05f, false).OnComplete(() => {
            m_OnGreen = false;
        }));
    }
}
