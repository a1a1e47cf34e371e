/*
 * Sends OnPuzzleButton with m_ButtonNo to the assigned object, so one handler can tell the buttons
 * apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamaPuzzleButton : MonoBehaviour
{
    public int m_ButtonNo;
    public GameObject m_SendObj;
    public void OnPuzzleButton()
    {
        m_SendObj.SendMessage("OnPuzzleButton", m_ButtonNo);
    }
}
