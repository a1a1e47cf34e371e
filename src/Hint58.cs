/*
 * Forces the slide picture lever to HINT_PACKN while the hint is open, and on restore sends the
 * saved lever value back when it differs.
 */
using UnityEngine;

/// <summary>
/// ヒント58
/// </summary>
public class Hint58 : HintBase
{
    /// <summary>
    /// ゲームオブジェクトの初期状態を記憶
    /// </summary>
    protected override void BackUpGameObjectState()
    {
        //スライド画像レバーを強制的にパックンにする
        GameObject.FindWithTag("RoomController").SendMessage("SetSlidePic", Const.Lever.HINT_PACKN);
    }

    /// <summary>
    /// ゲームオブジェクトを戻す
    /// </summary>
    protected override void RestoreGameObject()
    {
        //スライドレバーが船になっているかどうか
        if(ApplicationController.slidePicLever == Const.Lever.HINT_FUNE)
        {
            // Only HINT_FUNE needs resending, because a saved value of HINT_PACKN already matches
            // the forced one.
            GameObject.FindWithTag("RoomController").SendMessage("SetSlidePic", ApplicationController.slidePicLever);
        }
    }
}
