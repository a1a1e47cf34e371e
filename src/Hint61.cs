/*
 * Stages the same yo_sofa_cusion_one model as Hint60, with the positions shifted by two pages.
 * Backup records the local position. Pages 3 and 4 use the spot that Hint60 gives pages 1 and 2,
 * and every other page resets to the recorded position, as restore does.
 */
using UnityEngine;

public class Hint61 : HintBase
{
    //ソファのクッションのモデル
    private GameObject m_SofaCusionObj;

    //ソファのクッションの位置
    private Vector3 m_SofaCusionPosBK;

    /// <summary>
    /// ゲームオブジェクトの初期状態を記憶
    /// </summary>
    protected override void BackUpGameObjectState()
    {
        //ソファのクッションのモデルを記憶
        //リビングコントローラー
        var livingRoomController = GameObject.FindWithTag("RoomController").gameObject;
        m_SofaCusionObj = livingRoomController.transform.Find("Yoshitsu/yo_sofa_cusion_one").gameObject;
        m_SofaCusionPosBK = m_SofaCusionObj.transform.localPosition;
    }

    /// <summary>
    /// ゲームオブジェクトの状態を設定する
    /// </summary>
    protected override void SetObjectState()
    {
        // Example: m_PageNo 0 gives case 1, which falls to default and writes the backup position,
        // so moving back from page 3 undoes the move.
        switch (m_PageNo + 1)
        {
            //ヒントページ３、４
            case 3:
            case 4:
                //ソファのクッションモデルを動かす
                m_SofaCusionObj.transform.localPosition =
                    new Vector3(-7.74f, 0.54676f, 2.28494f);
                break;

            //ヒントページ１、２
            default:
                //ソファのクッションモデルを元の位置に戻す
                m_SofaCusionObj.transform.localPosition = m_SofaCusionPosBK;
                break;
        }
    }

    /// <summary>
    /// ゲームオブジェクトを戻す
    /// </summary>
    protected override void RestoreGameObject()
    {
        //ソファのクッションモデルを動かす
        m_SofaCusionObj.transform.localPosition = m_SofaCusionPosBK;
    }
}
