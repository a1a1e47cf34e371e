/*
 * Uses the selected item on something in the scene. When item m_ItemNo is not selected, the tap
 * can only play a lock sound. When it is selected, optional steps run in a fixed order: a sound,
 * deleting the item, recording an event, sending a message, then a delayed screen move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UseItemButton : MonoBehaviour
{
    [SerializeField]
    private int m_ItemNo;

    [SerializeField]
    private bool m_OnEvent;
    [SerializeField]
    private int m_EventNo;

    [SerializeField,Tooltip("アイテムの使用後に他オブジェクトにメッセージを送りたい場合に設定")]
    private bool m_OnSendMessage;
    [SerializeField]
    private string m_SendMessageTag;
    [SerializeField]
    private string m_SendMessage;

    [SerializeField,Tooltip("アイテムの使用後にスクリーン移動したい場合に設定")]
    private bool m_OnMoveScreen;
    [SerializeField]
    private int m_MoveScreenNo;
    [SerializeField]
    private float m_MoveScreenDelayTime;

    [SerializeField, Tooltip("ロック時のサウンドを鳴らす場合に設定")]
    private bool m_OnLockSound;
    [SerializeField, Tooltip("アイテム使用後にのサウンドを鳴らす場合に設定")]
    private bool m_OnUseItemSound;

    [SerializeField,Tooltip("アイテムの使用後にアイテムを削除する場合に設定")]
    private bool m_OnDeleteItem=true;

    /// <summary>
    /// These are the names of audio controller methods sent by SendMessage. m_UseItemSoundName
    /// starts empty, so it needs a value whenever m_OnUseItemSound is on.
    /// </summary>
    [SerializeField]
    private string m_SoundName = "PlayLockKeySound";
    [SerializeField]
    private string m_UseItemSoundName = "";

    public void OnUseItemButton()
    {
        // Any item state other than SELECT_ITEM goes here, whether the item is held but not
        // selected or never collected.
        if (ApplicationController.itemInfo[m_ItemNo] != Const.ItemInfo.SELECT_ITEM)
        {
            if (m_OnLockSound)
            {
                GameObject audioController = GameObject.FindWithTag("AudioMixerController");
                audioController.SendMessage(m_SoundName);
            }
        }
        else
        {
            if (m_OnUseItemSound)
            {
                GameObject audioController = GameObject.FindWithTag("AudioMixerController");
                audioController.SendMessage(m_UseItemSoundName);
            }
            // On by default; turn it off for an item that stays after use.
            if(m_OnDeleteItem)
            {
                GameObject itemController = GameObject.FindWithTag("ItemController");
                itemController.SendMessage("DeleteItem", m_ItemNo);
            }

            // Recorded before the message below, so a receiver that reads eventInfo already sees
            // it set.
            if (m_OnEvent)
            {
                ApplicationController.SaveEventInfoProc(m_EventNo);
            }

            if (m_OnSendMessage)
            {
                GameObject sendObj = GameObject.FindWithTag(m_SendMessageTag);
                sendObj.SendMessage(m_SendMessage);

            }

            // The move always runs from the coroutine after the delay, never directly in this
            // call.
            if (m_OnMoveScreen)
            {
                StartCoroutine(MoveScreenProc());
            }
        }

    }

    private IEnumerator MoveScreenProc()
    {
        yield return new WaitForSeconds(m_MoveScreenDelayTime);
        GameObject panelWall = GameObject.FindWithTag("PanelWall");
        panelWall.SendMessage("OnScreenButton", m_MoveScreenNo);

    }
}
