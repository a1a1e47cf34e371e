/*
 * Reports this button's number to the parent object through an OnToriNekoButton message.
 */
using UnityEngine;

public class ToriNekoButton : MonoBehaviour
{
    public int m_ButtonNo;


    public void OnToriNekoButton()
    {
        GameObject enagareObj = transform.parent.gameObject;
        enagareObj.SendMessage("OnToriNekoButton", m_ButtonNo);
    }
}
