/*
 * Sends SetPacknUnlock to the RoomController object while the answer is shown and SetPacknLock on
 * restore; it saves no state of its own.
 */
using UnityEngine;
using DG.Tweening;

public class Answer58 : AnswerBase 
{   
    protected override void BackUpGameObjectState()
    {
        GameObject.FindWithTag("RoomController").SendMessage( "SetPacknUnlock" );
    }

    protected override void RestoreGameObject()
    {
        GameObject.FindWithTag("RoomController").SendMessage( "SetPacknLock" );
    }
}
