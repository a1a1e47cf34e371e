/*
 * Places the selected item into the scene. If the item is selected and its event is not yet done,
 * it removes or swaps the item and records the event. It then has the RoomController show the
 * placed object and can move to another screen, either at once or after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetItemButton : MonoBehaviour
{
    public int m_ItemNo;
    public int m_EventNo;
    public bool m_OnMoveScreen;
    public int m_MoveScreenNo;
    public float m_DelayTime;
    public bool m_ChangeItem;
    public int m_ChangeItemNo;

    public void OnSetItemButton()
    {
        // An event number of 0 makes the button do nothing.
        if(m_EventNo==0)
        {
            return;
        }


        // Once the event is recorded, later taps return here, so the item is placed only once.
        if (ApplicationController.eventInfo[m_EventNo])
        {
            return;
        }
        else if (ApplicationController.itemInfo[m_ItemNo] != Const.ItemInfo.SELECT_ITEM)
        {
            return;
        }
        else
        {
            if (m_ChangeItem)
            {
                // Both item numbers travel in one object because SendMessage carries a single
                // argument.
                ChangeItemInfo itemInfo = new ChangeItemInfo(m_ItemNo, m_ChangeItemNo);
                GameObject itemController = GameObject.FindWithTag("ItemController");
                itemController.SendMessage("ChangeItem", itemInfo);
            }else
            {
                GameObject itemController = GameObject.FindWithTag("ItemController");
                itemController.SendMessage("DeleteItem", m_ItemNo);
            }

            
            ApplicationController.SaveEventInfoProc(m_EventNo);
            GameObject roomController = GameObject.FindWithTag("RoomController");
            roomController.SendMessage("DispSetItemObj", m_EventNo);

            if (m_OnMoveScreen)
            {
                GameObject panelWall = GameObject.FindWithTag("PanelWall");
                // Move buttons are hidden before the move starts and stay hidden during any delay.
                panelWall.SendMessage("UnDispMoveButton");

                // A delay of 0 or less moves in this same call; 1.5, for example, waits 1.5
                // seconds in DelayMoveScreen.
                if (m_DelayTime > 0)
                {
                    StartCoroutine(DelayMoveScreen());
                }
                else
                {
                    panelWall.SendMessage("OnScreenButton", m_MoveScreenNo);
                }
            }
        }
    }

    private IEnumerator DelayMoveScreen()
    {
        yield return new WaitForSeconds(m_DelayTime);
        GameObject panelWall = GameObject.FindWithTag("PanelWall");
        panelWall.SendMessage("OnScreenButton", m_MoveScreenNo);
    }
}
