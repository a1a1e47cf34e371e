/*
 * Stages the gear the same way as Hint31, but on pages 3 and 4: HintReStart on page 3, HintStop
 * with 180.0f on page 4, and HintReStart on restore. Backup only locates the gear and records
 * nothing.
 */
using UnityEngine;

/// <summary>
/// ヒント32
/// </summary>
public class Hint32 : HintBase
{
    //歯車のモデル
    private GameObject m_HagurumaObj;

    /// <summary>
    /// ゲームオブジェクトの初期状態を記憶
    /// </summary>
    protected override void BackUpGameObjectState()
    {
        //からくり部屋コントローラー
        var roomController = GameObject.FindWithTag("RoomController").gameObject;
        m_HagurumaObj = roomController.transform.Find("KarakuriBeya/ka_haguruma_dai1").gameObject;
    }

    /// <summary>
    /// ゲームオブジェクトの状態を設定する
    /// </summary>
    protected override void SetObjectState()
    {
        // Example: m_PageNo 2 maps to case 3. Pages 1 and 2, and any page past 4, send nothing and
        // leave the gear as the last message set it.
        switch (m_PageNo + 1)
        {
            //ヒントページ３
            case 3:
                //歯車モデルを送信
                //歯車を回りだす状態にする
                m_HagurumaObj.SendMessage("HintReStart");
                break;

            //ヒントページ４
            case 4:
                //歯車モデルを送信
                //歯車を回転する状態にする
                m_HagurumaObj.SendMessage("HintStop", 180.0f);
                break;

        }
    }

    /// <summary>
    /// ゲームオブジェクトを戻す
    /// </summary>
    protected override void RestoreGameObject()
    {
        //歯車モデルを送信
        //歯車を回りだす状態にする
        m_HagurumaObj.SendMessage("HintReStart");
    }
}
