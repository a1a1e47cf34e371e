/*
 * Screen 200 bounces straight on to screen 209 when RoomController.m_OnBackScreen209 is set;
 * otherwise it shows the dark light and runs the base Start. Its Fune button picks the next screen
 * by event flags.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen200 : ScreenController
{
	[SerializeField]	GameObject	m_DarkLightObj;

	protected override void Start()
	{
		// Bouncing skips the light and base.Start because the screen is left at once; clearing the
		// flag first lets the next visit to 200 stay.
		if(RoomController.m_OnBackScreen209) {
			RoomController.m_OnBackScreen209 = false;
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 209);
			return;
		}
		//Middle/P200/DarkLightObj
		m_DarkLightObj.SetActive(!ApplicationController.m_OnWashitsuSwitch);

		base.Start();
	}

	public void OnScreenButtonFune()
	{
		RoomController.m_OnBackScreen209 = false;

		// The first unset flag of 6, 11 and 12 picks 201, 203 or 205. For example, 6 set and 11
		// unset gives 203, and all three set gives 207.
		if(!ApplicationController.eventInfo[6]) {
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 201);
			return;
		}
		if(!ApplicationController.eventInfo[11]) {
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 203);
			return;
		}
		if(!ApplicationController.eventInfo[12]) {
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 205);
			return;
		}
		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 207);
	}
}
