/*
 * Shows the Japanese title when the device language is Japanese and the English one for any other
 * language, so exactly one is active after Start.
 */
using UnityEngine;

public class NowLoadingTitle : MonoBehaviour
{

    // Inspector設定
    [SerializeField]
    private GameObject  m_JPNObj;           // TitleJPNObj
    [SerializeField]
    private GameObject  m_ENGObj;           // TitleENGObj

    // Use this for initialization
    private void Start()
    {
        // 日本語の場合はJPNオブジェクトを表示
        m_JPNObj.SetActive(Application.systemLanguage == SystemLanguage.Japanese);

        // そうじゃないならENGオブジェクトを表示
        m_ENGObj.SetActive(Application.systemLanguage != SystemLanguage.Japanese);
    }

}
