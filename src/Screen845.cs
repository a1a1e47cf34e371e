/*
 * Inserts the selected coin into the gacha machine, but only after the handle is mounted (flag
 * 76). Each insert puts the coin item away and fills the next of three coin slots in order, saving
 * flag 77, 78 or 79 and lighting the matching lamp. The third coin also opens screen 846.
 */
using UnityEngine;

public class Screen845 : MonoBehaviour
{
    //=========================================================
    // 入れボタン
    //=========================================================
    public void OnCoinButton()
    {
        if (ApplicationController.eventInfo[76] == false)      // 「ガチャ．取っ手」セット済
        {
            return;
        }

        if (ApplicationController.itemInfo[Const.Item.COIN] != Const.ItemInfo.SELECT_ITEM)    // コインを選択しているか
        {
            return;
        }

        GameObject.FindWithTag("ItemController").SendMessage("PutItem", Const.Item.COIN);

        // The first unset flag decides the slot. The first coin saves 77 and lights lamp 1, the
        // second saves 78 and lights lamp 2, and any later coin lands in the third branch.
        if (ApplicationController.eventInfo[77] == false)
        {
            ApplicationController.SaveEventInfoProc(77);
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayInsertCoinSound");

            GameObject.FindWithTag("RoomController").SendMessage("SetGachaGachaLamp1", true);
        }
        else if (ApplicationController.eventInfo[78] == false)
        {
            ApplicationController.SaveEventInfoProc(78);
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayInsertCoinSound");

            GameObject.FindWithTag("RoomController").SendMessage("SetGachaGachaLamp2", true);
        }
        else
        {
            ApplicationController.SaveEventInfoProc(79);
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayInsertCoinSound");
            
            GameObject.FindWithTag("RoomController").SendMessage("SetGachaGachaLamp3", true);

            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 846);
        }
    }
}
