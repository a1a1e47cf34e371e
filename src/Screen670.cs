/*
 * Routes the door button by progress flags. It goes to screen 671 until flag 91 is set, then to
 * 673 until flag 94 is set, and to 675 once both are set.
 */
using UnityEngine;
using DG.Tweening;

public class Screen670 : MonoBehaviour
{
    //=========================================================
    // トビラボタン
    //=========================================================
    public void OnDoorButton()
    {
        if (ApplicationController.eventInfo[91] == false)
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 671);
        }
        else if (ApplicationController.eventInfo[94] == false)
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 673);
        }
        else
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 675);
        }
    }
}
