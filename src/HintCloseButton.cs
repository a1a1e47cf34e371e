/*
 * Passes the tap to the parent object by sending it OnCloseButton.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintCloseButton : MonoBehaviour
{
	public void OnHintCloseButton()
    {
        GameObject objHintBoard = gameObject.transform.parent.gameObject;
        objHintBoard.SendMessage("OnCloseButton");
    }
}
