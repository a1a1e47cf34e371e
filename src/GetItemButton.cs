/*
 * Grants item m_ItemNo through the ItemController when tapped. Guards come first: the move lock,
 * an item already held, and optional conditions on a selected item and on seen or unseen events.
 * Optional follow-ups then record event m_EventNo, delete the used item and send m_SendMessage to
 * the object tagged m_SendMessageTag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GetItemButton : MonoBehaviour
{
    public int m_ItemNo;
    public bool m_OnEvent = false;
    public int m_EventNo;
    public bool m_OnUseItem = false;
    public int m_UseItemNo;
    public bool m_OnEndEvent = false;
    public int m_EndEventNo;
    public bool m_OnNotGetEvent = false;
    public int m_NotGetEventNo;

    public bool m_OnSendMessage = false;
    public string m_SendMessageTag;
    public string m_SendMessage;

	public void OnGetItemButton()
    {
		// 移動ロックか。
		if (ApplicationController.onMoveLock)
			return;

		// すでに取得しているか。
		if(ApplicationController.itemInfo[m_ItemNo] != Const.ItemInfo.NO_ITEM)
			return;

        // 条件のアイテムを取得しているか。
        if (m_OnUseItem)
        {
            // The required item must be the currently selected one, not merely held.
            if(ApplicationController.itemInfo[m_UseItemNo] != Const.ItemInfo.SELECT_ITEM)
                return;
        }

        // 条件のイベントを見たか。
        if (m_OnEndEvent)
        {
            if(ApplicationController.eventInfo[m_EndEventNo] == false)
                return;
        }

        // 条件のイベントを見たか。
        if (m_OnNotGetEvent)
        {
            if (ApplicationController.eventInfo[m_NotGetEventNo] == true)
                return;
        }

		// The item is granted before the event is saved and the used item is deleted.
		GameObject.FindWithTag("ItemController").SendMessage("GetItem", m_ItemNo);

        if (m_OnEvent)
        {
		    ApplicationController.SaveEventInfoProc(m_EventNo);
        }

        if (m_OnUseItem)
        {
            GameObject.FindWithTag("ItemController").SendMessage("DeleteItem", m_UseItemNo);
        }

        if(m_OnSendMessage)
        {
            GameObject.FindWithTag(m_SendMessageTag).SendMessage(m_SendMessage);
        }
	}
}
