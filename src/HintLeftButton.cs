/*
 * Passes the tap to the parent object by sending it OnLeftButton.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintLeftButton : MonoBehaviour
{
	public void OnHintLeftButton()
    {
        GameObject objHintBoard = gameObject.transform.parent.gameObject;
        objHintBoard.SendMessage("OnLeftButton");
    }
}
