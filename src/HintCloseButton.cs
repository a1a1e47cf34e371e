using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintCloseButton : MonoBehaviour
{
	public void OnHintCloseButton()
    {
        GameObject objPicCodeBoard = gameObject.transform.parent.gameObject;
        objPicCodeBoard.SendMessage("OnCloseButton");
    }
}
