/*
 * Handles the Tenbin button: each press either puts the selected COIN item on it or takes one coin
 * back, keeping ApplicationController.tenbinCoinCount and its PlayerPrefs copy in step. A lock
 * blocks presses until WaitMoveTenbin releases it 0.3 seconds later. WaitMoveTenbin then calls
 * CheckUnlock, which acts the first time three or more coins are on: it sets event 74, hides the
 * move button and opens screen 104 one second later.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;

#pragma warning disable 108,114

public class Screen103 : MonoBehaviour
{
	/// <summary>
	/// True from a press until its 0.3-second wait ends, so overlapping presses can't change the
	/// count twice.
	/// </summary>
	private	bool	m_OnLock;

	public void OnTenbinButton()
	{
		if(m_OnLock) return;
		m_OnLock = true;

		if(ApplicationController.itemInfo[Const.Item.COIN] == Const.ItemInfo.SELECT_ITEM) {

			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayPutCoinSound");

			ApplicationController.tenbinCoinCount++;
			PlayerPrefs.SetInt(Const.PlayerPrefsKey.TenbinCoinCount, ApplicationController.tenbinCoinCount);
			PlayerPrefs.Save();

			GameObject.FindWithTag("ItemController").SendMessage("PutItem", Const.Item.COIN);
			GameObject.FindWithTag("RoomController").SendMessage("SetDispCoin");
			GameObject.FindWithTag("RoomController").SendMessage("MoveTenbin");
			StartCoroutine(WaitMoveTenbin());
		}
		else {
			// With no coin selected and none on the Tenbin there is nothing to take back, so the
			// lock is released at once.
			if(ApplicationController.tenbinCoinCount == 0) {
				m_OnLock = false;
				return;
			}
			
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayPutCoinSound");

			ApplicationController.tenbinCoinCount--;
			PlayerPrefs.SetInt(Const.PlayerPrefsKey.TenbinCoinCount, ApplicationController.tenbinCoinCount);
			PlayerPrefs.Save();

			GameObject.FindWithTag("ItemController").SendMessage("GetAgainItem", Const.Item.COIN);
			GameObject.FindWithTag("RoomController").SendMessage("SetDispCoin");
			GameObject.FindWithTag("RoomController").SendMessage("MoveTenbin");
			StartCoroutine(WaitMoveTenbin());
		}
	}

	private IEnumerator WaitMoveTenbin()
	{
		yield return new WaitForSeconds(0.3f);

		m_OnLock = false;

		CheckUnlock();
	}

	private void CheckUnlock()
	{
		// Flag 74 makes the unlock happen once; for example, going from 3 coins to 4 later does
		// nothing.
		if(ApplicationController.eventInfo[74]) return;

		if(ApplicationController.tenbinCoinCount < 3) return;

		ApplicationController.SaveEventInfoProc(74);

		GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");

		StartCoroutine(MoveScreen());
	}

	private IEnumerator MoveScreen()
	{
		yield return new WaitForSeconds(1);

		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 104);
	}
}
