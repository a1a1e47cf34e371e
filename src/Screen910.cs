/*
 * Animates the coffee lever on the control panel as a pull-and-release with a sound. When the
 * release finishes and flag 32 is set, it asks the room controller to move the slide table.
 * Presses are ignored once flag 88 is set or while the previous 0.4s pull is still running.
 */
using UnityEngine;
using System.Linq;
using DG.Tweening;

public class Screen910 : MonoBehaviour
{
    private GameObject m_LeverObj;
	private bool m_OnLever;
    //=========================================================
    // 初期化処理
    //=========================================================
	private void Start()
	{
        m_LeverObj = GameObject.FindWithTag("RoomController").transform.Find("KarakuriBeya/ka_sosabanCoffeeLever").gameObject;
	}

	//=========================================================
	// レバーボタン
	//=========================================================
	public void OnLeverButton()
	{
        if (ApplicationController.eventInfo[88] == true)
            return;

		if (m_OnLever == true)
			return;

		m_OnLever = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLeverSound");

		// レバーを動かす
		var _seq = DOTween.Sequence();
        _seq.Append(m_LeverObj.transform.DOLocalMove(new Vector3(-4.3667f, 0.8996f, -7.57137f), 0.2f, false));
        _seq.Append(m_LeverObj.transform.DOLocalMove(new Vector3(-4.2961f, 0.9330f, -7.57137f), 0.2f, false).OnComplete(() => {
			// The busy flag clears before the table check, so the lever can be pulled again right
			// after release.
			m_OnLever = false;

            if (ApplicationController.eventInfo[32] == true)
                GameObject.FindWithTag("RoomController").SendMessage("MoveSlideTable");
        }));
	}
}
