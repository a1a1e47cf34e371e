/*
 * Sends a message, set in the inspector, to the object with a given tag, then blocks taps for
 * m_IntervalTime seconds. Optionally, a finished event disables the button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SendMessageButton : MonoBehaviour
{
    [SerializeField]
    private string m_SendTag;

    [SerializeField]
    private string m_SendMessage;

    [SerializeField,Tooltip("再度ボタンが押せるまでの時間を設定")]
    private float m_IntervalTime;

    [SerializeField,Tooltip("イベント後にSendしたくない場合に設定")]
    private bool m_OnNoSendEvent;
    [SerializeField]
    private int m_NoSendEventNo;

    private bool m_OnButton;


    public void OnSendMessageButton()
    {
        // Checked before the tap flag, so after the event is done taps are ignored without
        // starting a wait.
        if(m_OnNoSendEvent && ApplicationController.eventInfo[m_NoSendEventNo])
        {
            return;
        }

        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;

        GameObject sendObj = GameObject.FindWithTag(m_SendTag);

        sendObj.SendMessage(m_SendMessage);


        // The flag is cleared only by WaitInterval. WaitForSeconds uses scaled time, so a
        // timeScale of 0 keeps the button locked.
        StartCoroutine("WaitInterval");
    }

    private IEnumerator WaitInterval()
    {
        yield return new WaitForSeconds(m_IntervalTime);
        m_OnButton = false;
    }
}
