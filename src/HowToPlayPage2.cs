/*
 * Loops a guide animation: the tap image moves down and the select image appears, then it moves
 * back up and the door swaps to the open door, then a hold before a reset and restart.
 */
using UnityEngine;
using DG.Tweening;

public class HowToPlayPage2 : HowToPlayPage {

	//ガイド表示用
	public GameObject m_TapImageObj;
	public GameObject m_SelectImageObj;
	public GameObject m_DoorObj;
	public GameObject m_OpenDoorObj;

	//アニメーションシーケンス
	Sequence sequence;

	/// <summary>
	/// Built once and paused here; OnEnable resets the objects and restarts it on each enable.
	/// </summary>
	void Awake() {

		//アニメーション作成
		sequence = DOTween.Sequence();

		sequence.Append(
			m_TapImageObj.transform.DOLocalMove(new Vector3(-16.0f, -275.0f, 0.0f), duration:1.5f).SetDelay(1.0f).OnComplete(() => {
				m_SelectImageObj.SetActive(true);
			})
		);
		sequence.Append(
			m_TapImageObj.transform.DOLocalMove(new Vector3(0.0f, -70.0f, 0.0f), duration:1.5f).OnComplete(() => {
				m_DoorObj.SetActive(false);
				m_OpenDoorObj.SetActive(true);
			})
		);
		sequence.Append(
			m_TapImageObj.transform.DOLocalMove(new Vector3(0.0f, -70.0f, 0.0f), duration:2.0f).OnComplete(() => {
				AnimationInitProc();
				// Restarting from the last callback is what makes the sequence loop.
				sequence.Restart();
			})
		);
		sequence.Pause();
	}

	protected override void OnEnable () {

		base.OnEnable();

		AnimationInitProc();
		sequence.Restart();
	}

	//繰り返すアニメーションを破棄
	void OnDestroy() {
		// Stops the self-restarting sequence once the page is gone.
		sequence.Kill();
	}

	//アニメーション初期化
	void AnimationInitProc() {
		m_TapImageObj.transform.localPosition = new Vector3(0.0f, -70.0f, 0.0f);
		m_SelectImageObj.SetActive(false);
		m_DoorObj.SetActive(true);
		m_OpenDoorObj.SetActive(false);
	}
}
