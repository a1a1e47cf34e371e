/*
 * Stages the room for each page of this hint and undoes it when the hint closes. HintBase.Start
 * calls BackUpGameObjectState once before the first page is shown, so the DenkiStand rotation and
 * the darkLight_shomeiSwitch active flag are saved before they are overwritten. SetObjectState
 * then sends SetShoji and SetShomeiLightByHelp to the RoomControllerTag object for each page.
 * RestoreGameObject rebuilds the shoji and lighting from ApplicationController flags and puts back
 * the two saved values.
 */
using UnityEngine;
using StringLiteral = Const.StringLiteral;

public class Hint92 : HintBase {

	GameObject m_DenkiStandObj;
	/// <summary>
	/// Saved local rotation, set only in BackUpGameObjectState and written back in
	/// RestoreGameObject, so restore depends on the backup having run first.
	/// </summary>
	Quaternion m_DenkiStandRotateBK;
	GameObject m_DarkLightShomeiSwitchObj;
	/// <summary>
	/// activeSelf of the switch object at backup time, reapplied as-is on restore.
	/// </summary>
	bool m_DarkLightActiveBK;
	
	SetShomeiLight setLight = new SetShomeiLight();		//ヒント用照明設定用クラス

	protected override void BackUpGameObjectState() {

		//電気スタンド状態
		m_DenkiStandObj = GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).transform.Find("Yoshitsu/" + StringLiteral.yo_hintDenkiStand.ToString()).gameObject;
		m_DenkiStandRotateBK = m_DenkiStandObj.transform.localRotation;
		// Zeroes the rotation for the hint view; the saved value is the only way back to the
		// player's rotation.
		m_DenkiStandObj.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

		//和室照明都合用消灯スイッチ状態
		m_DarkLightShomeiSwitchObj = GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).transform.Find(StringLiteral.darkLight_shomeiSwitch.ToString()).gameObject;
		m_DarkLightActiveBK = m_DarkLightShomeiSwitchObj.activeSelf;
		// Hidden for the hint; of all the pages, only page 7 shows it again.
		m_DarkLightShomeiSwitchObj.SetActive(false);
	}

	//ゲームオブジェクトを変更する
	protected override void SetObjectState() {

		// m_PageNo is zero-based, so the cases count pages from 1; a page with no case leaves the
		// room exactly as the last page left it.
		switch (m_PageNo + 1) {
		case 1:
		case 2:
		case 3:
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShoji", true);
			setLight = new SetShomeiLight(true, false, false, false);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			break;
		case 4:
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShoji", false);
			setLight = new SetShomeiLight(true, false, false, false);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			break;
		case 5:
			setLight = new SetShomeiLight(true, true, false, false);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			break;
		case 6:
			setLight = new SetShomeiLight(true, true, false, true);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			// Hiding it here means stepping back from page 7, which shows it, hides it again.
			m_DarkLightShomeiSwitchObj.SetActive(false);
			break;
		case 7:
			setLight = new SetShomeiLight(false, true, false, true);
			GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);
			m_DarkLightShomeiSwitchObj.SetActive(true);
			break;
		// Page 8 only hides the switch and keeps whatever shoji and lighting the room already has.
		case 8:
			m_DarkLightShomeiSwitchObj.SetActive(false);
			break;
		}
	}

	//ゲームオブジェクトを元に戻す
	protected override void RestoreGameObject() {

		//障子
		GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShoji", ApplicationController.m_OnOpenShoji);

		//照明状態
		setLight = new SetShomeiLight(ApplicationController.m_OnWashitsuSwitch, ApplicationController.m_OnBlueSwitch, ApplicationController.m_OnYellowSwitch, ApplicationController.m_OnRedSwitch);
		// The four ApplicationController flags go in the order Washitsu, Blue, Yellow, Red, the
		// same argument order the page cases use.
		GameObject.FindWithTag(StringLiteral.RoomControllerTag.ToString()).SendMessage("SetShomeiLightByHelp", setLight);

		//電気スタンド状態
		m_DenkiStandObj.transform.localRotation = m_DenkiStandRotateBK;

		//和室照明都合用消灯スイッチ状態
		m_DarkLightShomeiSwitchObj.SetActive(m_DarkLightActiveBK);
	}
}
