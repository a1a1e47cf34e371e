/*
 * Writes ApplicationController's current event flags, item states, twelve item-table slots, lever,
 * coffee check, coin counts and potAngo to the Save-prefixed PlayerPrefs keys that DebugLoadButton
 * reads back, then flushes them. It changes no game state itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DebugSaveButton : MonoBehaviour
{
	public void OnSaveButton()
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

		// イベント情報を保存する。
		string saveString = ApplicationController.eventInfo[0] ? "1" : "0";
		// Each flag becomes '1' or '0'; index 0 is read before the loop, so eventInfo must not be
		// empty.
		for (int i = 1; i < ApplicationController.eventInfo.Length; i++) 
		{
			saveString = saveString + (ApplicationController.eventInfo[i] ? "1" : "0");
		}
        PlayerPrefs.SetString(Const.PlayerPrefsKey.SaveEventInfo, saveString);

        // アイテム情報を保存する。
        saveString = ApplicationController.itemInfo[0].ToString();
        // Values are joined with no separator, so the loader reads them back correctly only while
        // each one is a single digit; states 0, 2, 1 give "021".
        for(int i = 1; i < ApplicationController.itemInfo.Length; i++)
        {
        saveString = saveString + ApplicationController.itemInfo[i].ToString();
        }
        PlayerPrefs.SetString(Const.PlayerPrefsKey.SaveItemInfo, saveString);

        // Only indices 0 to 11 of itemTBL are saved, one key each, matching the keys the loader
        // reads.
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem1, ApplicationController.itemTBL[0]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem2, ApplicationController.itemTBL[1]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem3, ApplicationController.itemTBL[2]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem4, ApplicationController.itemTBL[3]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem5, ApplicationController.itemTBL[4]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem6, ApplicationController.itemTBL[5]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem7, ApplicationController.itemTBL[6]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem8, ApplicationController.itemTBL[7]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem9, ApplicationController.itemTBL[8]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem10, ApplicationController.itemTBL[9]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem11, ApplicationController.itemTBL[10]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem12, ApplicationController.itemTBL[11]);

        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveSlidePicLever, ApplicationController.slidePicLever);

		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveCheckCoffee, ApplicationController.checkCoffee);

		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveCoinCount, ApplicationController.coinCount);

		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveTenbinCoinCount, ApplicationController.tenbinCoinCount);

		// potAngo is stored as the same kind of digit string as itemInfo.
		saveString = ApplicationController.potAngo[0].ToString();
		for (int i = 1; i < ApplicationController.potAngo.Length; i++)
		{
			saveString = saveString + ApplicationController.potAngo[i].ToString();
		}
		PlayerPrefs.SetString(Const.PlayerPrefsKey.SavePotAngo, saveString);

		// Flushes now so the snapshot reaches storage without waiting for the application to quit.
		PlayerPrefs.Save();
	}
}
