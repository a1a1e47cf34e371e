/*
 * Each press turns yo_hintDenkiStand 60 degrees about y over 0.3 seconds, and m_OnRotate blocks
 * further presses until the tween ends.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen270 : MonoBehaviour
{
	private	GameObject	m_DenkiStandObj;
	private bool		m_OnRotate;

	void Start()
	{
		//yo_hintDenkiStand
		m_DenkiStandObj = GameObject.FindWithTag("RoomController").transform.Find("Yoshitsu/yo_hintDenkiStand").gameObject;

		m_OnRotate = false;
	}

	public void OnDenkiStandButton()
	{
		if(m_OnRotate) return;

		m_OnRotate = true;

		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenBoxSound");

		Vector3	nextRotate = m_DenkiStandObj.transform.localRotation.eulerAngles;

		// Six presses add 6 × 60 = 360 degrees and bring it back to where it started.
		nextRotate.y += 60;

		m_DenkiStandObj.transform.DORotate(nextRotate, 0.3f).OnComplete(()=>{
			m_OnRotate = false;
		});
	}
}
