/*
 * Sets the lights, the yo_hintDenkiStand object and the darkLight_shomeiSwitch object for the
 * pages of this hint, then undoes the changes. BackUpGameObjectState both records and changes
 * state: it saves the stand's rotation before turning it to y -120, and saves the switch's active
 * flag before hiding it. SetObjectState sends a four-flag SetShomeiLight to the RoomController per
 * page. RestoreGameObject rebuilds the lights from ApplicationController flags and writes the two
 * saved values back, so it relies on backup having run first.
 */
using UnityEngine;

/// <summary>
/// ヒント46
/// </summary>
public class Hint46 : HintBase
{
    /// <summary>
    /// 電気スタンドのオブジェクト
    /// </summary>
    private GameObject m_DenkiStandObj;

    /// <summary>
    /// 電気スタンドの位置
    /// </summary>
    private Quaternion m_DenkiStandRotateBK;

    /// <summary>
    /// 電材照明スイッチオブジェクト
    /// </summary>
    private GameObject m_DarkLightShomeiSwitchObj;

    /// <summary>
    /// 電材照明スイッチフラグ
    /// </summary>
    private bool m_DarkLightActiveBK;

    /// <summary>
    /// SetShomeiLight変数
    /// </summary>
    SetShomeiLight setLight = new SetShomeiLight();

    /// <summary>
    /// ゲームオブジェクトの初期状態を記憶
    /// </summary>
    protected override void BackUpGameObjectState()
    {
        //電気スタンドを記憶
        m_DenkiStandObj = GameObject.FindWithTag("RoomController")
            .transform.Find("Yoshitsu/yo_hintDenkiStand").gameObject;
        //位置を記憶
        m_DenkiStandRotateBK = m_DenkiStandObj.transform.localRotation;
        //電気スタンドの向きを変える
        m_DenkiStandObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, -120f, 0f));

        //電気照明スイッチを記憶
        m_DarkLightShomeiSwitchObj = GameObject.FindWithTag("RoomController")
            .transform.Find("darkLight_shomeiSwitch").gameObject;
        //フラグを記憶
        m_DarkLightActiveBK = m_DarkLightShomeiSwitchObj.activeSelf;
        //電気照明スイッチの表示を切る（一応の処理）
        m_DarkLightShomeiSwitchObj.SetActive(false);
    }

    /// <summary>
    /// ゲームオブジェクトの状態を設定する
    /// </summary>
    protected override void SetObjectState()
    {
        //ヒント状態
        switch (m_PageNo + 1)
        {
            //ヒントページ1～3
            case 1:
            case 2:
            case 3:
                //赤スイッチのみをオンにする
                setLight = new SetShomeiLight(true, false, false, false);
                // The flags are positional; restore fills them from m_OnWashitsuSwitch,
                // m_OnBlueSwitch, m_OnYellowSwitch and m_OnRedSwitch in that order, so pages 1 to
                // 3 set only the first.
                GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);
                break;

            //ヒントページ4
            case 4:
                //赤、黄スイッチをオンにする
                setLight = new SetShomeiLight(true, true, false, false);
                GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);
                break;

            //ヒントページ5
            case 5:
                //赤、黄、青スイッチをオンにする
                setLight = new SetShomeiLight(true, true, true, false);
                // Page 5 turns on the first three flags and hides the switch again in case page 6
                // had shown it.
                GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);

                //電材照明スイッチを一旦切る（正しくは状態が異なる
                //オンになっているが、スイッチを押した状態にする
                m_DarkLightShomeiSwitchObj.SetActive(false);
                break;

            //ヒントページ6
            case 6:
                //黄、青スイッチをオンにする
                setLight = new SetShomeiLight(false, true, true, false);
                // Page 6 drops the first flag and keeps the second and third, and it is the only
                // page that shows the switch object.
                GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);

                //電材照明スイッチを表示する
                m_DarkLightShomeiSwitchObj.SetActive(true);
                break;

            //ヒントページ7
            case 7:
                //電材照明スイッチを一旦切る
                m_DarkLightShomeiSwitchObj.SetActive(false);
                // Page 7 sends no light message, so the lights keep whatever the previously shown
                // page sent.
                break;
        }
    }

    /// <summary>
    /// ゲームオブジェクトを戻す
    /// </summary>
    protected override void RestoreGameObject()
    {
        //アプリケーションの情報から照明状態を呼び出す
        setLight = new SetShomeiLight(ApplicationController.m_OnWashitsuSwitch,
                                      ApplicationController.m_OnBlueSwitch,
                                      ApplicationController.m_OnYellowSwitch,
                                      ApplicationController.m_OnRedSwitch);
        // The lights come from the current ApplicationController flags rather than a backup, so
        // they show the player's switch state as it is now.
        GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);


        //電気スタンドを戻す
        m_DenkiStandObj.transform.localRotation = m_DenkiStandRotateBK;
        //表示フラグを戻す
        m_DarkLightShomeiSwitchObj.SetActive(m_DarkLightActiveBK);
    }
}
