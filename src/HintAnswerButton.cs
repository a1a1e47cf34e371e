/*
 * Passes the tap to the parent object by sending it OnAnserButton.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintAnswerButton : MonoBehaviour
{
	public void OnHintAnswerButton()
    {
        GameObject objHintBoard = gameObject.transform.parent.gameObject;
        objHintBoard.SendMessage("OnAnserButton");
    }
}
