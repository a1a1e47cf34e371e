/*
 * Asks the UIController to show the zoomed memo board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DispMemoButton : MonoBehaviour
{
	public void OnDispMemoButton()
    {
		GameObject.FindWithTag("UIController").SendMessage("DispZoomMemoBoard");
    }
}
