/*
 * Shows the dark light object only while ApplicationController.m_OnWashitsuSwitch is off, set once
 * at Start.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen100 : MonoBehaviour
{
	[SerializeField]	GameObject	m_DarkLightObj;

	void Start()
	{
		//Middle/P100/DarkLightObj
		m_DarkLightObj.SetActive(!ApplicationController.m_OnWashitsuSwitch);
	}
}
