/*
 * Moves the lid model under Yoshitsu to fixed local positions on some pages and puts it back
 * afterwards. BackUpGameObjectState records its starting local position, SetObjectState overwrites
 * that position per page, and RestoreGameObject writes the recorded value back.
 */
using UnityEngine;

/// <summary>
/// ヒント42
/// </summary>
public class Hint42 : HintBase
{
    //箱のフタのモデル
    private GameObject m_HakoSokoFutaObj;
    private Vector3 m_HakoSokoFutaObjPosBK;

    /// <summary>
    /// ゲームオブジェクトの初期状態を記憶
    /// </summary>
    protected override void BackUpGameObjectState()
    {
        //箱のふたのモデルを記憶
        //からくり部屋コントローラー
        var roomController = GameObject.FindWithTag("RoomController").transform;
        m_HakoSokoFutaObj = roomController.Find("Yoshitsu/yo_hako_sokoFuta").gameObject;
        // The position is recorded before any page runs, so restore returns the lid to where the
        // player left it.
        m_HakoSokoFutaObjPosBK = m_HakoSokoFutaObj.transform.localPosition;
    }

    /// <summary>
    /// ゲームオブジェクトの状態を設定する
    /// </summary>
    protected override void SetObjectState()
    {
        //ヒント状態
        switch (m_PageNo + 1)
        {
            //ヒントページ１、４
            case 1:
            case 4:
                //箱の蓋の位置を設定
                m_HakoSokoFutaObj.transform.localPosition =
                    new Vector3(-9.65636f, 0.47177f, 3.4913f);
                break;

            //ヒントページ５
            case 5:
                // Compared with the page 1 and 4 spot, this moves the lid about 0.094 toward -x
                // and 0.038 up y. Pages 2 and 3 keep whatever position came before.
                m_HakoSokoFutaObj.transform.localPosition =
                    new Vector3(-9.75f, 0.51f, 3.4913f);
                break;
        }
    }

    /// <summary>
    /// ゲームオブジェクトを戻す
    /// </summary>
    protected override void RestoreGameObject()
    {
        //オブジェクトの箱の蓋の位置を戻す
        m_HakoSokoFutaObj.transform.localPosition = m_HakoSokoFutaObjPosBK;
    }
}
