/*
 * Runs a three-part lock. Awake shows the lock image. Each press of the cactus button places
 * whichever cactus part is selected: it consumes the item, saves that part's event flag (66, 67 or
 * 68) and shows the part in the room. After any placement, CheckUnlock looks at all three flags.
 * Once every part is in, it unlocks, saves flag 69, hides the move button, plays the unlock sound
 * and moves to screen 816 after one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Screen815 : MonoBehaviour
{
    //=========================================================
    // 初期化処理
    //=========================================================
    private void Awake()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
    }
    //=========================================================
    // サボテンボタン
    //=========================================================
    public void OnSabotenButton()
    {
        // Only one part is placed per press. The checks run in the order part 1, 2, 3, and the
        // first selected part wins.
        if (ApplicationController.itemInfo[Const.Item.SABOTEN_PARTS1] == Const.ItemInfo.SELECT_ITEM)
        {
            // 「サボテン．パーツ1」をセット
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
            GameObject.FindWithTag("ItemController").SendMessage("DeleteItem", Const.Item.SABOTEN_PARTS1);
            ApplicationController.SaveEventInfoProc(66);
            GameObject.FindWithTag("RoomController").SendMessage("DispSetItemObj", 66);

            CheckUnlock();
        }
        else if (ApplicationController.itemInfo[Const.Item.SABOTEN_PARTS2] == Const.ItemInfo.SELECT_ITEM)
        {
            // 「サボテン．パーツ2」をセット
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
            GameObject.FindWithTag("ItemController").SendMessage("DeleteItem", Const.Item.SABOTEN_PARTS2);
            ApplicationController.SaveEventInfoProc(67);
            GameObject.FindWithTag("RoomController").SendMessage("DispSetItemObj", 67);

            CheckUnlock();
        }
        else if (ApplicationController.itemInfo[Const.Item.SABOTEN_PARTS3] == Const.ItemInfo.SELECT_ITEM)
        {
            // 「サボテン．パーツ3」をセット
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
            GameObject.FindWithTag("ItemController").SendMessage("DeleteItem", Const.Item.SABOTEN_PARTS3);
            ApplicationController.SaveEventInfoProc(68);
            GameObject.FindWithTag("RoomController").SendMessage("DispSetItemObj", 68);

            CheckUnlock();
        }
    }
    //=========================================================
    // チェック
    //=========================================================
    private void CheckUnlock()
    {
        // Parts may be placed in any order. The unlock fires on whichever placement completes the
        // set, for example parts 2, then 3, then 1.
        if (ApplicationController.eventInfo[66] == true && ApplicationController.eventInfo[67] == true && ApplicationController.eventInfo[68] == true)
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            ApplicationController.SaveEventInfoProc(69);
            // UnDispMoveButton is sent before the delayed jump, so the wait below runs with the
            // move button hidden.
            GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayUnlockKeySound");

            StartCoroutine(MoveScreen());
        }
    }
    //=========================================================
    // ステージを移行
    //=========================================================
    private IEnumerator MoveScreen()
    {
        // Screen 816 opens one second after the unlock.
        yield return new WaitForSeconds(1.00f);

        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 816);
    }
}
