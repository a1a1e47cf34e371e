/*
 * Start builds screen 300 from ApplicationController state. SetActiveButtonObj picks which shoji
 * buttons show, SetLight picks dark or tinted spot lighting, and CheckShojiHint records event
 * flags for some switch combinations. The open and close buttons ask RoomController to move the
 * shoji, hold m_OnMoveShoji for one second, then swap the visible buttons. OnScreenButton301
 * chooses screen 301, 303 or 305 by event flags.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;

#pragma warning disable 108,114

public class Screen300 : MonoBehaviour
{
	//襖を開けるボタン
	[SerializeField]	GameObject	m_ScreenButton310Obj;	//襖をあけてないとき
	[SerializeField]	GameObject	m_OpenShojiButtonObj;	//襖を開けるボタン
	[SerializeField]	GameObject	m_OpenShojiObj;			//襖を開けたとき
	[SerializeField]	GameObject	m_ScreenButton306Obj;
	[SerializeField]	GameObject	m_ScreenButton307Obj;
	/// <summary>
	/// Cleared only when WaitOpenShoji or WaitCloseShoji finishes.
	/// </summary>
	private	bool	m_OnMoveShoji;//襖が動いてる最中

	//Light
	[SerializeField]	GameObject	m_DarkLightObj;
	[SerializeField]	GameObject	m_DarkSpotLightObj;
	[SerializeField]	GameObject	m_SpotLightObj;

	void Start()
	{
		SetActiveButtonObj();
		SetLight();

		CheckShojiHint();
	}

	//襖を見てるか否か
	private	void SetActiveButtonObj()
	{
		// Everything is hidden first so each case below only turns on what it needs.
		m_ScreenButton310Obj.SetActive(false);
		m_OpenShojiButtonObj.SetActive(false);
		m_OpenShojiObj.SetActive(false);
		m_ScreenButton306Obj.SetActive(false);
		m_ScreenButton307Obj.SetActive(false);

		//不思議時間スイッチがついてない場合
		if(!ApplicationController.m_OnWashitsuSwitch) {
			//襖を開けてない状態
			m_ScreenButton306Obj.SetActive(true);
			//襖を開けてない状態
			m_ScreenButton307Obj.SetActive(true);
			return;
		}

		// With the Washitsu switch on, only the 310 button shows before event 8. After event 8,
		// either the open-shoji object or the open button shows, chosen by m_OnOpenShoji; for
		// example, event 8 set with the shoji closed shows only the open button.
		m_ScreenButton310Obj.SetActive(!ApplicationController.eventInfo[8]);
		m_OpenShojiObj.SetActive(ApplicationController.eventInfo[8] && ApplicationController.m_OnOpenShoji);
		m_OpenShojiButtonObj.SetActive(ApplicationController.eventInfo[8] && !ApplicationController.m_OnOpenShoji);
	}

	//ライトのスイッチを設定
	private	void SetLight()
	{
		// With the Washitsu switch on, all three lights stay off; with it off and no color switch
		// on, only m_DarkLightObj shows.
		m_DarkLightObj.SetActive(false);
		m_DarkSpotLightObj.SetActive(false);
		m_SpotLightObj.SetActive(false);

		if(ApplicationController.m_OnWashitsuSwitch)	return;

		if(ApplicationController.m_OnBlueSwitch || ApplicationController.m_OnYellowSwitch || ApplicationController.m_OnRedSwitch) {
			//Middle/P300/DarkLightObj
			m_DarkSpotLightObj.SetActive(true);
		}
		else {
			//Middle/P300/DarkLightObj
			m_DarkLightObj.SetActive(true);
			return;
		}

		// At least one color switch is on here, so the spot light is shown. The seven branches
		// below cover every non-empty mix of the three switches, each with alpha 55, so exactly
		// one color is set.
		m_SpotLightObj.SetActive(ApplicationController.m_OnBlueSwitch || ApplicationController.m_OnYellowSwitch || ApplicationController.m_OnRedSwitch);
		//Middle/P300/DarkLightObj/DarkSpotLightObj/SpotLightObj
		Image img = m_SpotLightObj.GetComponent<Image>();

		if(ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && !ApplicationController.m_OnRedSwitch) {
			img.color = new Color32(32, 32, 238, 55);
		}
		else if(!ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && !ApplicationController.m_OnRedSwitch) {
			img.color = new Color32(216, 211, 62, 55);
		}
		else if(!ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = new Color32(219, 13, 13, 55);
		}
		else if(ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && !ApplicationController.m_OnRedSwitch) {
			img.color = new Color32(74, 214, 63, 55);
		}
		else if(ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = new Color32(169, 32, 199, 55);
		}
		else if(!ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = new Color32(174, 71, 24, 55);
		}
		else if(ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			img.color = new Color32(255, 255, 255, 55);
		}

	}

	private	void CheckShojiHint()
	{
		// Only some mixes record a flag: blue and yellow set 46, red alone sets 85, and blue and
		// red with the shoji closed set 92. Any other mix sets nothing.
		if(ApplicationController.m_OnWashitsuSwitch)	return;

		//ライトをつけたときの襖の状態
		if(ApplicationController.m_OnBlueSwitch && ApplicationController.m_OnYellowSwitch && !ApplicationController.m_OnRedSwitch) {
			ApplicationController.SaveEventInfoProc(46);
		}
		else if(!ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			ApplicationController.SaveEventInfoProc(85);
		}
		else if(!ApplicationController.m_OnOpenShoji && ApplicationController.m_OnBlueSwitch && !ApplicationController.m_OnYellowSwitch && ApplicationController.m_OnRedSwitch) {
			ApplicationController.SaveEventInfoProc(92);
		}
	}

	public void OnOpenShojiButton()
	{
		if(m_OnMoveShoji) return;
		m_OnMoveShoji = true;

		GameObject.FindWithTag("RoomController").SendMessage("OpenShoji");
		
		// The coroutine is started by name, so renaming WaitOpenShoji or WaitCloseShoji without
		// changing these strings stops it from running and leaves m_OnMoveShoji set.
		StartCoroutine("WaitOpenShoji");
	}

	private IEnumerator WaitOpenShoji()
	{
		yield return new WaitForSeconds(1);

		// After the fixed one-second wait, the open-shoji object replaces the open button.
		m_ScreenButton310Obj.SetActive(false);
		m_OpenShojiButtonObj.SetActive(false);
		m_OpenShojiObj.SetActive(true);
		m_OnMoveShoji = false;
	}

	public void OnCloseShojiButton()
	{
		if(m_OnMoveShoji) return;
		m_OnMoveShoji = true;

		GameObject.FindWithTag("RoomController").SendMessage("CloseShoji");
		
		StartCoroutine("WaitCloseShoji");
	}

	private IEnumerator WaitCloseShoji()
	{
		yield return new WaitForSeconds(1);

		m_ScreenButton310Obj.SetActive(false);
		m_OpenShojiButtonObj.SetActive(true);
		m_OpenShojiObj.SetActive(false);
		m_OnMoveShoji = false;
	}

	public void OnScreenButton301()
	{
		//ボール箱にブルースイッチを入れたか
		if(ApplicationController.eventInfo[45]) {
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 305);
			return;
		}

		//襖でレッドスイッチを見たか
		if(ApplicationController.eventInfo[43]) {	//襖でレッドスイッチをみた
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 303);
			return;
		}

		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 301);
	}
}
