/*
 * Shows the shared darkLight_shomeiSwitch object found under RoomController while the Washitsu
 * switch is off, and forwards the main switch button and the three color switch buttons to
 * RoomController.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen305 : MonoBehaviour
{
	private	GameObject	m_DarkLightObj;

	void Start()
	{
		///Env/Yoshitsu/darkLight_shomeiSwitch
		m_DarkLightObj = GameObject.FindWithTag("RoomController").transform.Find("darkLight_shomeiSwitch").gameObject;
		m_DarkLightObj.SetActive(!ApplicationController.m_OnWashitsuSwitch);
	}
	void OnDestroy()
	{
		// The object belongs to RoomController rather than this screen, so it is hidden when the
		// screen is destroyed.
		m_DarkLightObj.SetActive(false);
	}

	public void OnShomeiButton()
	{
		// PushShomeiSwitch runs before SendMessage returns, so the light below reflects the
		// switch's new state.
		GameObject.FindWithTag("RoomController").SendMessage("PushShomeiSwitch");

		//Env/Yoshitsu/darkLight_shomeiSwitch
		m_DarkLightObj.SetActive(!ApplicationController.m_OnWashitsuSwitch);
	}

	public void OnShomeiBlueButton()
	{
		GameObject.FindWithTag("RoomController").SendMessage("PushShomeiSwitchBlue");
	}

	public void OnShomeiYellowButton()
	{
		GameObject.FindWithTag("RoomController").SendMessage("PushShomeiSwitchYellow");
	}

	public void OnShomeiRedButton()
	{
		GameObject.FindWithTag("RoomController").SendMessage("PushShomeiSwitchRed");
	}
}
