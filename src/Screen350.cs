/*
 * Sets the dark light from the Washitsu switch and picks buttons by event 10: before it only the
 * 360 button shows, and after it the 365 and 700 buttons show instead.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen350 : MonoBehaviour
{
	//Light
	[SerializeField]	GameObject	m_DarkLightObj;
	[SerializeField]	GameObject	m_ScreenButton360Obj;
	[SerializeField]	GameObject	m_ScreenButton365Obj;
	[SerializeField]	GameObject	m_ScreenButton700Obj;

	void Start()
	{
		m_DarkLightObj.SetActive(!ApplicationController.m_OnWashitsuSwitch);

		m_ScreenButton360Obj.SetActive(!ApplicationController.eventInfo[10]);
		m_ScreenButton365Obj.SetActive(ApplicationController.eventInfo[10]);
		m_ScreenButton700Obj.SetActive(ApplicationController.eventInfo[10]);
	}

}
