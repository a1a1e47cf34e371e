/*
 * Applies one hint page's preset scene state when SetHintPage runs. It first tells the parent
 * object whether to show the item background. Then, for each drawer tagged Hikidashi1 to
 * Hikidashi4 and each hinged door tagged Hiraki1 to Hiraki5, it sends the snap message chosen by
 * that object's inspector flags. Those messages set position or rotation directly without changing
 * the receiver's open flag, so each controller's restore method can return it afterwards. Unset
 * flags leave that object untouched.
 */
using UnityEngine;

public class HintPage : MonoBehaviour
{
    // アイテム用黒背景の表示設定
    [Header("**アイテム用BGの表示設定**")]
    [SerializeField] private bool m_OnDispItemBG;

    // Hikidashi1
    [Header("**Hikidashi**")]
    [SerializeField] private bool m_OnHikidashi1Open;
    /// <summary>
    /// If both Open and Close are set for one object, Close is sent second and wins.
    /// </summary>
    [SerializeField] private bool m_OnHikidashi1Close;
    // Hikidashi2
    [SerializeField] private bool m_OnHikidashi2Open;
    [SerializeField] private bool m_OnHikidashi2Close;
    // Hikidashi3
    [SerializeField] private bool m_OnHikidashi3Open;
    [SerializeField] private bool m_OnHikidashi3Close;
    // Hikidashi4
    [SerializeField] private bool m_OnHikidashi4Open;
    [SerializeField] private bool m_OnHikidashi4Close;

    // Hiraki1
    [Header("**Hiraki**")]
    [SerializeField] private bool m_OnHiraki1Open;
    [SerializeField] private bool m_OnHiraki1Close;
    // Hiraki2
    [SerializeField] private bool m_OnHiraki2Open;
    [SerializeField] private bool m_OnHiraki2Close;
    // Hiraki3
    [SerializeField] private bool m_OnHiraki3Open;
    [SerializeField] private bool m_OnHiraki3Close;
    // Hiraki4
    [SerializeField] private bool m_OnHiraki4Open;
    [SerializeField] private bool m_OnHiraki4Close;
    // Hiraki5
    [SerializeField] private bool m_OnHiraki5Open;
    [SerializeField] private bool m_OnHiraki5Close;

    /// <summary>
    /// SendMessage with default options logs an error if the parent has no SetDispItemBG receiver.
    /// </summary>
    private void SetHintPage()
    {
        // 親オブジェクトにアイテム用背景黒を表示するかどうか送信
        this.gameObject.transform.parent.gameObject.SendMessage("SetDispItemBG", m_OnDispItemBG);

        // Drawers are set before doors; each step touches only its own tagged object, so this
        // order does not change the result.
        SetHikidashi();
        SetHiraki();
    }

    // 引き出し設定処理
    private void SetHikidashi()
    {
        if (m_OnHikidashi1Open == true)
        {
            // The tagged object is looked up again for each message; it must exist, or the call on
            // the null lookup result throws.
            GameObject.FindWithTag("Hikidashi1").SendMessage("OpenStateHikidashi");
        }

        if (m_OnHikidashi1Close == true)
        {
            GameObject.FindWithTag("Hikidashi1").SendMessage("CloseStateHikidashi");
        }

        if (m_OnHikidashi2Open == true)
        {
            GameObject.FindWithTag("Hikidashi2").SendMessage("OpenStateHikidashi");
        }

        if (m_OnHikidashi2Close == true)
        {
            GameObject.FindWithTag("Hikidashi2").SendMessage("CloseStateHikidashi");
        }

        if (m_OnHikidashi3Open == true)
        {
            GameObject.FindWithTag("Hikidashi3").SendMessage("OpenStateHikidashi");
        }

        if (m_OnHikidashi3Close == true)
        {
            GameObject.FindWithTag("Hikidashi3").SendMessage("CloseStateHikidashi");
        }

        if (m_OnHikidashi4Open == true)
        {
            GameObject.FindWithTag("Hikidashi4").SendMessage("OpenStateHikidashi");
        }

        if (m_OnHikidashi4Close == true)
        {
            GameObject.FindWithTag("Hikidashi4").SendMessage("CloseStateHikidashi");
        }
    }

    // 開き戸設定処理
    private void SetHiraki()
    {
        // Doors receive OpenStateHiraki or CloseStateHiraki, handled by HirakiController, which
        // sets one or both leaves.
        if (m_OnHiraki1Open == true)
        {
            GameObject.FindWithTag("Hiraki1").SendMessage("OpenStateHiraki");
        }

        if (m_OnHiraki1Close == true)
        {
            GameObject.FindWithTag("Hiraki1").SendMessage("CloseStateHiraki");
        }

        if (m_OnHiraki2Open == true)
        {
            GameObject.FindWithTag("Hiraki2").SendMessage("OpenStateHiraki");
        }

        if (m_OnHiraki2Close == true)
        {
            GameObject.FindWithTag("Hiraki2").SendMessage("CloseStateHiraki");
        }

        if (m_OnHiraki3Open == true)
        {
            GameObject.FindWithTag("Hiraki3").SendMessage("OpenStateHiraki");
        }

        if (m_OnHiraki3Close == true)
        {
            GameObject.FindWithTag("Hiraki3").SendMessage("CloseStateHiraki");
        }

        if (m_OnHiraki4Open == true)
        {
            GameObject.FindWithTag("Hiraki4").SendMessage("OpenStateHiraki");
        }

        if (m_OnHiraki4Close == true)
        {
            GameObject.FindWithTag("Hiraki4").SendMessage("CloseStateHiraki");
        }

        if (m_OnHiraki5Open == true)
        {
            GameObject.FindWithTag("Hiraki5").SendMessage("OpenStateHiraki");
        }

        if (m_OnHiraki5Close == true)
        {
            // Last check, so for Hiraki5 a set Close flag overrides Open, as with every other
            // pair.
            GameObject.FindWithTag("Hiraki5").SendMessage("CloseStateHiraki");
        }
    }
}
