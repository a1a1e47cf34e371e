/*
 * Shows two light settings for this hint, then returns the lights to the player's state. Nothing
 * is backed up. Page 1 sends only the first flag and page 3 the second and third; other pages send
 * nothing, so page 2 keeps whatever was last sent.
 */
using UnityEngine;

/// <summary>
/// ヒント47
/// </summary>
public class Hint47 : HintBase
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
            //ヒントページ1
            case 1:
                //赤スイッチのみをオンにする
                setLight = new SetShomeiLight(true, false, false, false);
                GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);
                break;

            //ヒントページ3
            case 3:
                //黄、青スイッチをオンにする
                setLight = new SetShomeiLight(false, true, true, false);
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
        // Restore fills the positional flags from m_OnWashitsuSwitch, m_OnBlueSwitch,
        // m_OnYellowSwitch and m_OnRedSwitch in that order, the same order the page settings above
        // follow.
        GameObject.FindWithTag("RoomController").SendMessage("SetShomeiLightByHelp", setLight);
    }
}
