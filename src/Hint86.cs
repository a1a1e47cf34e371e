/*
 * Shows two light settings for this hint with no backup. Pages 1 to 4 send only the first flag,
 * page 5 only the fourth, and other pages send nothing. Restore rebuilds the lights from the four
 * ApplicationController switch flags.
 */
using UnityEngine;

/// <summary>
/// ヒント86
/// </summary>
public class Hint86 : HintBase
{
    /// <summary>
    /// SetShomeiLight変数
    /// </summary>
    private SetShomeiLight setLight = new SetShomeiLight();

    /// <summary>
    /// ゲームオブジェクトの初期状態を記憶
    /// </summary>
    protected override void BackUpGameObjectState()
    {

    }

    /// <summary>
    /// ゲームオブジェクトの状態を設定する
    /// </summary>
    protected override void SetObjectState()
    {
        //ヒント状態
        switch (m_PageNo + 1)
        {
            //ヒントページ1～4
            case 1:
            case 2:
            case 3:
            // The four case labels share one body, so pages 1 to 4 show identical lighting.
            case 4:
                //赤スイッチのみをオンにする
                setLight = new SetShomeiLight(true, false, false, false);
                GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);
                break;

            //ヒントページ5
            case 5:
                //緑スイッチのみをオンにする
                setLight = new SetShomeiLight(false, false, false, true);
                GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);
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
        // The argument order here, m_OnWashitsuSwitch, m_OnBlueSwitch, m_OnYellowSwitch and then
        // m_OnRedSwitch, decides which position each page's booleans fill.
        GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);
    }
}
