/*
 * Tints the attached Image white once, in Awake: alpha 150 of 255 when
 * ApplicationController.m_OnDispButtonArea is set, otherwise alpha 0. Later changes to the flag
 * have no effect.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// DebugColorForButton
/// </summary>
public class DebugColorForButton : MonoBehaviour
{

    void Awake()
    {
        //ボタン表示範囲表示フラグがtrueのとき
        if (ApplicationController.m_OnDispButtonArea)
        {
            gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
        }
        //ボタン表示範囲表示フラグがfalseのとき
        else
        {
            gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }

    }

}
