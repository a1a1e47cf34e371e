/*
 * Lights this shoji view in Start from the Washitsu and color switch flags, using inspector colors
 * for the spot light. The shoji button opens or closes the shoji through RoomController, and
 * m_OnMoveShoji blocks presses for a fixed second after each one.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;

#pragma warning disable 108,114

public class Screen306 : MonoBehaviour
{
	//Light
	[SerializeField]	GameObject	m_DarkObj;
	[SerializeField]	GameObject	m_DarkLightObj;
	[SerializeField]	GameObject	m_SpotLightObj;

	/// <summary>
	/// Seven inspector colors, one for each non-empty mix of the blue, yellow and red switches.
	/// </summary>
	[SerializeField]	Color32		m_BlueColor;
	[SerializeField]	Color32		m_YellowColor;
	[SerializeField]	Color32		m_RedColor;
	[SerializeField]	Color32		m_GreenColor;
	[SerializeField]	Color32		m_PurpleColor;
	[SerializeField]	Color32		m_OrangeColor;
	[SerializeField]	Color32		m_BlackColor;

	private	bool	m_OnMoveShoji;

	void Start()
	{
		// All three start hidden; with the Washitsu switch on they stay hidden, and with it off
		// and no color switch on only m_DarkObj shows.
		m_DarkObj.SetActive(false);
		m_DarkLightObj.SetActive(false);
		m_SpotLightObj.SetActive(false);

		if(ApplicationController.m_OnWashitsuSwitch) return;

		if(ApplicationController.m_OnBlueSwitch || ApplicationController.m_OnYellowSwitch || ApplicationController.m_OnRedSwitch) {
			m_DarkLightObj.SetActive(true);
		}
		else {
			m_DarkObj.SetActive(true);
			return;
		}

		// This is reached only with at least one color switch on, so the spot light shows and
		// exactly one branch below sets its color; for example, blue and red on gives
		// m_PurpleColor.
		m_SpotLightObj.SetActive(ApplicationController.m_OnBlueSwitch || ApplicationController.m_OnYellowSwitch || ApplicationController.m_OnRedSwitch);
		Image img = m_SpotLightObj.GetComponent<Image>();

		if(ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && !ApplicationController.m_OnRedSwitch) {
			img.color = m_BlueColor;
		}
		else if(!ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && !ApplicationController.m_OnRedSwitch) {
			img.color = m_YellowColor;
		}
		else if(!ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = m_RedColor;
		}
		else if(ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && !ApplicationController.m_OnRedSwitch) {
			img.color = m_GreenColor;
		}
		else if(ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = m_PurpleColor;
		}
		else if(!ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = m_OrangeColor;
		}
		else if(ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = m_BlackColor;
		}

	}

	public void OnShojiButton()
	{
		if(m_OnMoveShoji) return;

		m_OnMoveShoji = true;

		// Picks CloseShoji or OpenShoji by ApplicationController.m_OnOpenShoji at the time of the
		// press.
		if(ApplicationController.m_OnOpenShoji) {
			GameObject.FindWithTag("RoomController").SendMessage("CloseShoji");
		}
		else {
			GameObject.FindWithTag("RoomController").SendMessage("OpenShoji");
		}
		
		// Started by name, so the string must match WaitShoji or the lock is never released.
		StartCoroutine("WaitShoji");
	}

	private IEnumerator WaitShoji()
	{
		yield return new WaitForSeconds(1);

		m_OnMoveShoji = false;
	}
}
