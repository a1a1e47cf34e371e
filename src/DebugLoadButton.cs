/*
 * Restores a debug snapshot: each piece of ApplicationController's static game state is read from
 * its Save-prefixed PlayerPrefs key, or reset to a default when that key is absent, and is then
 * written back under the matching working key. The pieces run in a fixed order: event flags, item
 * states, the twelve-slot item table, lever, coffee check, both coin counts and potAngo. Only
 * after everything is written does it flush PlayerPrefs, ask the UIController to show the title
 * and tell m_MenuBoardObj to destroy its board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DebugLoadButton : MonoBehaviour
{
    /// <summary>
    /// Receives DestroyBoard once loading finishes, so it must be assigned or the final SendMessage
    /// throws.
    /// </summary>
    public GameObject m_MenuBoardObj;

	public void OnLoadButton()
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

		// イベント情報を読み込む。
		string strKey = Const.PlayerPrefsKey.SaveEventInfo;

        // The saved string holds one character per flag, '1' for true and anything else for false;
        // it needs at least eventInfo.Length characters, or Substring throws.
        if (PlayerPrefs.HasKey(strKey))
        {
            string str = PlayerPrefs.GetString(strKey);
            for (int i = 0; i < ApplicationController.eventInfo.Length; i++)
            {
                ApplicationController.eventInfo[i] = (str.Substring(i, 1) == "1");
            }
        }
        else
        {
            for (int i = 0; i < ApplicationController.eventInfo.Length; i++)
            {
                ApplicationController.eventInfo[i] = false;
            }
        }

		// The working string is rebuilt from the array rather than copied, so it always has
		// exactly one character per flag; flags true, false, true give "101".
		string saveString = ApplicationController.eventInfo[0] ? "1" : "0";
		for (int i = 1; i < ApplicationController.eventInfo.Length; i++)
		{
			saveString = saveString + (ApplicationController.eventInfo[i] ? "1" : "0");
		}
		PlayerPrefs.SetString(Const.PlayerPrefsKey.EventInfo, saveString);

        // アイテム情報を読み込む。
        strKey = Const.PlayerPrefsKey.SaveItemInfo;

        if (PlayerPrefs.HasKey(strKey))
        {
            string str = PlayerPrefs.GetString(strKey);
            for (int i = 0; i < ApplicationController.itemInfo.Length; i++)
            {
                // Each item state is one digit read with int.Parse, so a non-digit character
                // throws FormatException, and the string must be at least itemInfo.Length long.
                ApplicationController.itemInfo[i] = int.Parse(str.Substring(i, 1));
            }
        }
        else
        {
            for (int i = 0; i < ApplicationController.itemInfo.Length; i++)
            {
                ApplicationController.itemInfo[i] = Const.ItemInfo.NO_ITEM;
            }
        }
		saveString = ApplicationController.itemInfo[0].ToString();
		for (int i = 1; i < ApplicationController.itemInfo.Length; i++)
		{
			saveString = saveString + ApplicationController.itemInfo[i].ToString();
		}
		PlayerPrefs.SetString(Const.PlayerPrefsKey.ItemInfo, saveString);

		// Every slot is reset to 99 first, so a slot whose saved key is missing ends at 99 instead
		// of keeping its value from before the load.
		for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
		{
			ApplicationController.itemTBL[i] = 99;
		}

		// Keys SaveItem1 to SaveItem12 fill indices 0 to 11, so itemTBL needs at least twelve
		// entries.
		strKey = Const.PlayerPrefsKey.SaveItem1;
        if (PlayerPrefs.HasKey(strKey))
        {
			ApplicationController.itemTBL[0] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem2;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[1] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem3;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[2] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem4;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[3] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem5;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[4] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem6;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[5] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem7;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[6] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem8;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[7] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem9;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[8] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem10;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[9] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem11;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[10] = PlayerPrefs.GetInt(strKey);
		}

		strKey = Const.PlayerPrefsKey.SaveItem12;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.itemTBL[11] = PlayerPrefs.GetInt(strKey);
		}

        // All twelve working keys are written, including slots left at 99.
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item1, ApplicationController.itemTBL[0]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item2, ApplicationController.itemTBL[1]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item3, ApplicationController.itemTBL[2]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item4, ApplicationController.itemTBL[3]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item5, ApplicationController.itemTBL[4]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item6, ApplicationController.itemTBL[5]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item7, ApplicationController.itemTBL[6]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item8, ApplicationController.itemTBL[7]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item9, ApplicationController.itemTBL[8]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item10, ApplicationController.itemTBL[9]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item11, ApplicationController.itemTBL[10]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item12, ApplicationController.itemTBL[11]);

		// Missing saved values fall back to defaults here and below: HINT_FUNE for the lever, NG
		// for the coffee check and 0 for both coin counts.
		strKey = Const.PlayerPrefsKey.SaveSlidePicLever;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.slidePicLever = PlayerPrefs.GetInt(strKey);
		}
		else
		{
			ApplicationController.slidePicLever = Const.Lever.HINT_FUNE;
		}
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SlidePicLever, ApplicationController.slidePicLever);

		strKey = Const.PlayerPrefsKey.SaveCheckCoffee;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.checkCoffee = PlayerPrefs.GetInt(strKey);
		}
		else
		{
			ApplicationController.checkCoffee = Const.CheckCoffee.NG;
		}
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.CheckCoffee, ApplicationController.checkCoffee);

		strKey = Const.PlayerPrefsKey.SaveCoinCount;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.coinCount = PlayerPrefs.GetInt(strKey);
		}
		else
		{
			ApplicationController.coinCount = 0;
		}
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.CoinCount, ApplicationController.coinCount);

		strKey = Const.PlayerPrefsKey.SaveTenbinCoinCount;
		if (PlayerPrefs.HasKey(strKey))
		{
			ApplicationController.tenbinCoinCount = PlayerPrefs.GetInt(strKey);
		}
		else
		{
			ApplicationController.tenbinCoinCount = 0;
		}
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.TenbinCoinCount, ApplicationController.tenbinCoinCount);

		// potAngo uses the same one-digit-per-entry format as itemInfo and sets every entry to 0
		// when no value was saved.
		strKey = Const.PlayerPrefsKey.SavePotAngo;
		if (PlayerPrefs.HasKey(strKey))
		{
            string str = PlayerPrefs.GetString(strKey);
            for (int i = 0; i < ApplicationController.potAngo.Length; i++)
            {
                ApplicationController.potAngo[i] = int.Parse(str.Substring(i, 1));
            }
		}
		else
		{
			for (int i = 0; i < ApplicationController.potAngo.Length; i++)
			{
				ApplicationController.potAngo[i] = 0;
			}
		}
		saveString = ApplicationController.potAngo[0].ToString();
		for (int i = 1; i < ApplicationController.potAngo.Length; i++)
		{
			saveString = saveString + ApplicationController.potAngo[i].ToString();
		}
		PlayerPrefs.SetString(Const.PlayerPrefsKey.PotAngo, saveString);

		// Writes all the keys set above to storage at once, instead of waiting for the automatic
		// PlayerPrefs save on quit.
		PlayerPrefs.Save();

        // The title is shown and the board destroyed only after every value has been loaded and
        // flushed.
        GameObject.FindWithTag("UIController").SendMessage("DispTitle");

		m_MenuBoardObj.SendMessage("DestroyBoard");
	}
}
