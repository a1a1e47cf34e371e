/*
 * Flips the shared m_OnDispButtonArea flag, then tells every object tagged ScreenButton to run
 * SetDispButtonArea.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DispButtonAreaButton : MonoBehaviour
{
	public void OnDispButtonAreaButton()
    {
		ApplicationController.m_OnDispButtonArea = !ApplicationController.m_OnDispButtonArea;

        GameObject[] objs = GameObject.FindGameObjectsWithTag("ScreenButton");
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SendMessage("SetDispButtonArea");
        }
    }
}
