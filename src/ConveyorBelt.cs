/*
 * Moves the conveyor at the end of the processing area along a fixed, timed route and cues the
 * robots tagged Robo2, Robo3 and Robo4 at each stop. MoveStartBelt starts a coroutine that waits
 * four seconds and then builds one DOTween sequence of six linear local-Z moves. Each move's
 * OnComplete calls a robot method by name through SendMessage, so the belt's timing sets when each
 * robot acts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 加工エリアの最後にある立体作品移動コンベア
/// </summary>
public class ConveyorBelt : MonoBehaviour
{
    /// <summary>
    /// 最初のベルト移動
    /// </summary>
    private void MoveStartBelt()
    {
        StartCoroutine(CoMoveStartBelt());
    }

    /// <summary>
    /// コルーチン：最初のベルト移動
    /// </summary>
    /// <returns>4秒スリープ</returns>
    private IEnumerator CoMoveStartBelt()
    {
        yield return new WaitForSeconds(4f);

        // Appended tweens play one after another. After the 8-second first leg, each later step
        // first waits SetDelay(4) and then moves for 3.5 s, so stops come 7.5 s apart. Z steps by
        // about 0.73 to 0.76 each time, from -10.156 up to -6.434.
        DOTween.Sequence()
            .Append(gameObject.transform.DOLocalMoveZ(-10.156f, 8f).SetEase(Ease.Linear).OnComplete(() =>
            {
                GameObject.FindWithTag("Robo2").SendMessage("MameHiku");
            }))
            .Append(gameObject.transform.DOLocalMoveZ(-9.425f, 3.5f).SetDelay(4).SetEase(Ease.Linear).OnComplete(() =>
            {
                GameObject.FindWithTag("Robo2").SendMessage("MameHiku2kaime");
                GameObject.FindWithTag("Robo3").SendMessage("Sosogu");
            }))
            .Append(gameObject.transform.DOLocalMoveZ(-8.664f, 3.5f).SetDelay(4).SetEase(Ease.Linear).OnComplete(() =>
            {
                GameObject.FindWithTag("Robo2").SendMessage("MameHiku2kaime");
                GameObject.FindWithTag("Robo3").SendMessage("Sosogu2kaime");
                GameObject.FindWithTag("Robo4").SendMessage("DriperToru");
            }))
            .Append(gameObject.transform.DOLocalMoveZ(-7.922f, 3.5f).SetDelay(4).SetEase(Ease.Linear).OnComplete(() =>
            {
                GameObject.FindWithTag("Robo2").SendMessage("MameHiku2kaime");
                GameObject.FindWithTag("Robo3").SendMessage("Sosogu2kaime");
                GameObject.FindWithTag("Robo4").SendMessage("DriperToru");
            }))
            .Append(gameObject.transform.DOLocalMoveZ(-7.178f, 3.5f).SetDelay(4).SetEase(Ease.Linear).OnComplete(() =>
            {
                // Robo2 is no longer cued from this stop on. Robo2 acts at stops one to four,
                // Robo3 at two to five and Robo4 at three to six.
                GameObject.FindWithTag("Robo3").SendMessage("Sosogu2kaime");
                GameObject.FindWithTag("Robo4").SendMessage("DriperToru");
            }))
            .Append(gameObject.transform.DOLocalMoveZ(-6.434f, 3.5f).SetDelay(4).SetEase(Ease.Linear).OnComplete(() =>
            {
                GameObject.FindWithTag("Robo4").SendMessage("DriperToru");
            }))
            ;
    }

}
