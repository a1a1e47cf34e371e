/*
 * The sofa button moves the cushion first and only then opens screen 260.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen251 : MonoBehaviour
{
	//P251に行く前にソファのクッションを動かしたか
	public void OnSofaButton()
	{
		// Until RoomController.m_OnMoveSofaCusion is true, a press stays on this screen.
		if(RoomController.m_OnMoveSofaCusion) {
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 260);
			return;
		}
		//ソファのクッションを動かしてない場合は動かして
		GameObject.FindWithTag("RoomController").SendMessage("MoveSofaCusion");
	}
}
