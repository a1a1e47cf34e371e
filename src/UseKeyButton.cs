/*
 * Unlocks something with a key item. If the key is the selected item, it plays an optional unlock
 * sound, records the unlock event and deletes the key. It then hides the move buttons and moves to
 * the unlock screen after half a second. Otherwise it plays the lock sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UseKeyButton : MonoBehaviour
{
    public int m_ItemKeyNo;
    public int m_UnlockEventNo;
    public int m_UnlockScreenNo;
    public bool m_OnSound;

    public void OnUseKeyButton()
    {
        if (ApplicationController.itemInfo[m_ItemKeyNo]==Const.ItemInfo.SELECT_ITEM)
        {
            if (m_OnSound)
            {
                var audioMixerController = GameObject.FindWithTag("AudioMixerController");
                audioMixerController.SendMessage("PlayUnlockKeySound");
            }
            ApplicationController.SaveEventInfoProc(m_UnlockEventNo);
            GameObject itemController = GameObject.FindWithTag("ItemController");
            itemController.SendMessage("DeleteItem",m_ItemKeyNo);
            GameObject panelWall = GameObject.FindWithTag("PanelWall");
            // Hidden before the 0.5 second wait in MoveScreen, so they stay hidden until the move.
            panelWall.SendMessage("UnDispMoveButton");

            StartCoroutine(MoveScreen());

        }
        else
        {
            // The lock sound ignores m_OnSound and always plays on a wrong tap.
            var audioMixerController = GameObject.FindWithTag("AudioMixerController");
            audioMixerController.SendMessage("PlayLockKeySound");
        }
    }

    private IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject panelWall = GameObject.FindWithTag("PanelWall");
        panelWall.SendMessage("OnScreenButton", m_UnlockScreenNo);
    }
}
