/*
 * On every enable, shows the Arabic text object and hides the default one when the app language is
 * ARABIC, and does the reverse for any other language.
 */
using UnityEngine;

public class ClearObj : MonoBehaviour
{
    public GameObject m_TextObj;
    public GameObject m_ARTextObj;
    /// <summary>
    /// OnEnable
    /// </summary>
    void OnEnable()
    {
        //言語がアラビア語の場合
        if (ApplicationController.language == Const.Language.ARABIC)
        {
            m_TextObj.SetActive(false);
            m_ARTextObj.SetActive(true);
        }
        //上記以外
        else
        {
            m_TextObj.SetActive(true);
            m_ARTextObj.SetActive(false);
        }
    }
}
