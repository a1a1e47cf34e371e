/*
 * Routes the open button by progress flags. The first press saves flag 89 and tells the room
 * controller to open. Later presses jump to screen 661 until flag 83 is set, then to 662 until
 * flag 86 is set, and to 664 after that.
 */
using UnityEngine;
using DG.Tweening;

public class Screen660 : MonoBehaviour
{
    //=========================================================
    // 開きボタン
    //=========================================================
    public void OnHirakiButton()
    {
        if (ApplicationController.eventInfo[89] == false)
        {
            ApplicationController.SaveEventInfoProc(89);
            GameObject.FindWithTag("RoomController").SendMessage("OpenWaTanaHiraki");
        }
        else if (ApplicationController.eventInfo[83] == false)
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 661);
        }
        else if (ApplicationController.eventInfo[86] == false)
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 662);
        }
        else
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 664);
        }
    }
}
