/*
 * Drives the gacha machine in two stages. At first, the gacha button mounts the handle if it is
 * selected, saving flag 76 and consuming the item. Once flags 77 to 79 (three coins) are all set,
 * the button asks the room controller to turn the machine. After flag 80 marks the turn as
 * finished, the gacha button does nothing and the capsule button becomes active, granting the
 * capsule once.
 */
using UnityEngine;
using DG.Tweening;

public class Screen840 : MonoBehaviour
{
    //=========================================================
    // ガチャボタン
    //=========================================================
    public void OnGachaButton()
    {
        if (ApplicationController.eventInfo[80] == true)      // ガチャ処理終了
        {
            return;
        }

        if (ApplicationController.eventInfo[76] == false) // 「ガチャ．取っ手」セットしていない
        {
            if (ApplicationController.itemInfo[Const.Item.GACHA_HANDLE] == Const.ItemInfo.SELECT_ITEM)  // 「ガチャ．取っ手」を選択しているか
            {
                ApplicationController.SaveEventInfoProc(76);
                GameObject.FindWithTag("ItemController").SendMessage("DeleteItem", Const.Item.GACHA_HANDLE);
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySetGachaPartsSound");

                GameObject.FindWithTag("RoomController").SendMessage("DispSetItemObj", 76);
            }
        }
        else if (ApplicationController.eventInfo[77] == true && ApplicationController.eventInfo[78] == true && ApplicationController.eventInfo[79] == true)  // ３回コインを入れた
        {
            GameObject.FindWithTag("RoomController").SendMessage("GachaMawasu");
        }
    }
    //=========================================================
    // カプセル取得ボタン
    //=========================================================
    public void OnGetCapsuleButton()
    {
        if (ApplicationController.eventInfo[80] == false)      // ガチャ処理終了
        {
            return;
        }

        if (ApplicationController.eventInfo[81] == true)      // カプセルゲット済
        {
            return;
        }

        // Flag 81 is saved before the objects are destroyed and the item is given, so every later
        // press returns at the check above.
        ApplicationController.SaveEventInfoProc(81);
        GameObject[] _capsule = GameObject.FindGameObjectsWithTag("capsule");
        for (int i = 0; i < _capsule.Length; i++)
        {
            Destroy(_capsule[i]);
        }
        // 取得
        GameObject.FindWithTag("ItemController").SendMessage("GetItem", Const.Item.CAPSULE);
    }
}
