/*
 * Animates the control-panel lever as a pull-and-release with a sound, and on release may start
 * the coffee sequence in the room. The lever ignores presses once flag 30 is set or while its 0.4s
 * animation is running.
 */
using UnityEngine;
using System.Linq;
using DG.Tweening;

public class Screen902 : MonoBehaviour
{
    private GameObject m_LeverObj;
	private bool m_OnLever;
    //=========================================================
    // 初期化処理
    //=========================================================
	private void Start()
	{
        m_LeverObj = GameObject.FindWithTag("RoomController").transform.Find("KarakuriBeya/ka_sosaban_kidoLever").gameObject;
	}

	//=========================================================
	// レバーボタン
	//=========================================================
	public void OnLeverButton()
	{
        if (ApplicationController.eventInfo[30] == true)
            return;

		if (m_OnLever == true)
			return;

		m_OnLever = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLeverSound");

		// レバーを動かす
		var _seq = DOTween.Sequence();
        // Both positions are absolute local targets, so each pull ends at the same rest point
        // wherever it began.
        _seq.Append(m_LeverObj.transform.DOLocalMove(new Vector3(-4.3667f, 0.8996f, -10.3235f), 0.2f, false));
        _seq.Append(m_LeverObj.transform.DOLocalMove(new Vector3(-4.2961f, 0.9330f, -10.3235f), 0.2f, false).OnComplete(() => {
			m_OnLever = false;

            if (ApplicationController.eventInfo[15] == false)
                return;

            if (ApplicationController.eventInfo[25] == false)
                return;

            // Flag 30 is read again here because it may have changed during the 0.4s animation.
            // The coffee starts only when flags 15, 25 and 29 are also set.
            if (ApplicationController.eventInfo[29] == true && ApplicationController.eventInfo[30] == false)
                GameObject.FindWithTag("RoomController").SendMessage("StartCoffeeIreru");
        }));
	}
}
