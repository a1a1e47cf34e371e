/*
 * The Fune button picks the same 201/203/205/207 target as screen 200's, but it sets
 * RoomController.m_OnBackScreen209 so that a later arrival at screen 200 sends the player back to
 * 209.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen209 : MonoBehaviour
{
	public void OnScreenButtonFune()
	{
		RoomController.m_OnBackScreen209 = true;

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
