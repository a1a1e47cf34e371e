/*
 * Slides the child arrow image right in a loop while enabled, and passes taps to the parent hint
 * object as an OnRightButton message.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintRightButton : MonoBehaviour
{
    Tweener tween;


    void OnEnable()
    {
        GameObject rightImageObj = transform.Find("RightImageObj/Image").gameObject;
        rightImageObj.transform.localPosition = new Vector3(-10, 0, 0);
        // Starts at x -10 and moves to 10 in half a second; -1 loops forever, each loop starting
        // again from -10.
        tween = rightImageObj.transform.DOLocalMoveX(10, 0.5f).SetLoops(-1);
    }

    private void OnDisable()
    {
        // The endless tween is killed on disable, and OnEnable builds a new one.
        tween.Kill();
    }

    public void OnHintRightButton()
    {
        GameObject hintObj = transform.parent.gameObject;
        hintObj.SendMessage("OnRightButton");

    }
}
