/*
 * Stages lighting and shoji for the pages of this hint without backing anything up, since
 * RestoreGameObject rebuilds the shoji and lights from ApplicationController flags rather than
 * from saved values.
 */
using UnityEngine;
using StringLiteral = Const.StringLiteral;

public class Hint94 : HintBase {

	SetShomeiLight setLight = new SetShomeiLight();		//ヒント用照明設定用クラス

	/// <summary>
	/// Left empty because nothing is read back from a backup on restore.
	/// </summary>
	protected override void BackUpGameObjectState() {
		
	}

	//ゲームオブジェクトを変更する
	protected override void SetObjectState() {

		// Zero-based page index plus one; pages past 5 change nothing.
		switch (m_PageNo + 1) {
		case 1:
		case 2:
		case 3:
			setLight = new SetShomeiLight(true, false, false, false);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			break;
		case 4:
			// SetShoji false is sent only on page 4; pages 1 to 3 and 5 never send SetShoji, so
			// going back from page 4 leaves the shoji as page 4 set it.
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShoji", false);
			setLight = new SetShomeiLight(false, true, false, true);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			break;
		case 5:
			setLight = new SetShomeiLight(true, false, false, false);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			break;
		}
	}

	//ゲームオブジェクトを元に戻す
	protected override void RestoreGameObject() {

		//障子
		GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShoji", ApplicationController.m_OnOpenShoji);

		//照明状態
		setLight = new SetShomeiLight(ApplicationController.m_OnWashitsuSwitch, ApplicationController.m_OnBlueSwitch, ApplicationController.m_OnYellowSwitch, ApplicationController.m_OnRedSwitch);
		GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
	}
}
