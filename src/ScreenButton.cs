/*
 * Moves to another screen by sending OnScreenButton with a screen number to the PanelWall-tagged
 * object. Inspector switches can block or redirect the move based on event flags and the selected
 * item. Awake sets how visible the tap area is and, optionally, whether it takes taps at all. On a
 * tap the guards run first, then an optional extra message, and finally one target screen is
 * chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenButton : MonoBehaviour
{
    [SerializeField]
    private int m_ScreenNo;

    [SerializeField, Tooltip("特定のイベント終了後、移動先のスクリーンを変更したいときに設定")]
    private bool m_OnChangeScreenForEvent;
    [SerializeField]
    private int m_ChangeScreenEventNo;
    [SerializeField]
    private int m_ChangeScreenNo;

    [SerializeField, Tooltip("特定のイベント終了後、スクリーンを移動させたくないときに設定")]
    private bool m_OnNoMoveScreenForEvent;
    [SerializeField]
    private int m_NoMoveEventNo;

    [SerializeField, Tooltip("特定のアイテムを使用しているときに移動先のスクリーンを変更したい場合に設定")]
    private bool m_OnChangeScreenForItem;
    [SerializeField]
    private int m_ItemNo;
    [SerializeField]
    private int m_UseItemScreenNo;

    [SerializeField, Tooltip("アイテムを使用しているときに移動したい場合に設定（アイテムが未使用の場合は移動しない）")]
    private bool m_OnUseItem;
    [SerializeField]
    private int m_UseItemNo;

    [SerializeField, Tooltip("イベントが終了しているときに移動したい場合に設定")]
    private bool m_OnEndEvent;
    [SerializeField]
    private int m_EndEventNo;

    [SerializeField, Tooltip("イベント終了後にボタンを有効にしたい場合に設定")]
    private bool m_OnEnableEvent;
    [SerializeField]
    private int m_EnableEventNo;

    [SerializeField, Tooltip("スクリーン移動時にSendMessageを使う")]
    private bool m_OnSendMessage;
    [SerializeField]
    private string m_SendTag;
    [SerializeField]
    private string m_SendMessage;


    private void Awake()
    {
        SetDispButtonArea();
        if (m_OnEnableEvent)
        {
            var image = gameObject.GetComponent<Image>();

            // Read only once in Awake, so an event finished later does not change raycastTarget on
            // this instance.
            image.raycastTarget = ApplicationController.eventInfo[m_EnableEventNo];
        }
    }

    private void SetDispButtonArea()
    {
        // Alpha 150 of 255 shows the tap area as a translucent white patch for checking layout.
        // Alpha 0 hides it, while the Image still receives raycasts.
        if(ApplicationController.m_OnDispButtonArea)
        {
            gameObject.GetComponent<Image>().color = new Color32(255,255,255,150);
        }
        else
        {
            gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }
    }

    public void OnScreenButton()
    {
        if (ApplicationController.onMoveLock)
        {
            return;
        }
        // Each guard returns before any message is sent. For example, with m_OnUseItem on and item
        // m_UseItemNo not SELECT_ITEM, the tap does nothing, so the button works only while that
        // item is selected.
        if (m_OnNoMoveScreenForEvent && ApplicationController.eventInfo[m_NoMoveEventNo])
        {
            return;
        }
        if (m_OnUseItem && (ApplicationController.itemInfo[m_UseItemNo] != Const.ItemInfo.SELECT_ITEM))
        {
            return;
        }
        if (m_OnEndEvent && !ApplicationController.eventInfo[m_EndEventNo])
        {
            return;
        }

        // SendMessage runs the receiver at once, so it acts before the screen move below.
        if (m_OnSendMessage)
        {
            GameObject sendObj = GameObject.FindWithTag(m_SendTag);
            sendObj.SendMessage(m_SendMessage);
        }

        // The target is chosen in this order: the event redirect, then the item redirect, then
        // m_ScreenNo. For example, if both redirects match, the move goes to m_ChangeScreenNo.
        if (m_OnChangeScreenForEvent && ApplicationController.eventInfo[m_ChangeScreenEventNo])
        {
            GameObject panelWall = GameObject.FindWithTag("PanelWall");
            panelWall.SendMessage("OnScreenButton", m_ChangeScreenNo);
        }
        else if (m_OnChangeScreenForItem && ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.SELECT_ITEM)
        {
            GameObject panelWall = GameObject.FindWithTag("PanelWall");
            panelWall.SendMessage("OnScreenButton", m_UseItemScreenNo);
        }
        else
        {
            GameObject panelWall = GameObject.FindWithTag("PanelWall");
            panelWall.SendMessage("OnScreenButton", m_ScreenNo);
        }
    }
}
