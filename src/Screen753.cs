/*
 * Lets the hammer be used on this screen only when event flags 15 and 41 are both set and the
 * hammer is the selected item. When those conditions hold, it switches to screen 755 after a
 * half-second pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Screen753 : MonoBehaviour
{
    //=========================================================
    // ハンマー使用ボタン
    //=========================================================
    public void OnUseHammerButton()
    {
        // The empty branch passes only when both flags are set; every other case returns.
        if (ApplicationController.eventInfo[15] == true && ApplicationController.eventInfo[41] == true)
        {
        }
        else
            return;

        if (ApplicationController.itemInfo[Const.Item.HAMMER] != Const.ItemInfo.SELECT_ITEM)
            return;

        StartCoroutine(MoveScreenProc());
    }
    //=========================================================
    // ステージを移行
    //=========================================================
    private IEnumerator MoveScreenProc()
    {
        yield return new WaitForSeconds(0.5f);

        // This runs half a second after the press, from the coroutine started above.
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 755);
    }
}
