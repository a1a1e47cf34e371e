/*
 * Sets the dark light from the Washitsu switch before ScreenController's Start runs, and after
 * each move closes Hiraki4, Hikidashi1 and Hikidashi3.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen150 : ScreenController
{
	[SerializeField]	GameObject	m_DarkLightObj;
	protected override void Start()
	{
		m_DarkLightObj.SetActive(!ApplicationController.m_OnWashitsuSwitch);

		base.Start();
	}
	protected override void MoveEndProc()
	{
		base.MoveEndProc();
		// Each of these tags must exist in the scene, since FindWithTag returns null otherwise.
		GameObject.FindWithTag("Hiraki4").SendMessage("CloseHiraki");
		GameObject.FindWithTag("Hikidashi1").SendMessage("CloseHikidashi");
		GameObject.FindWithTag("Hikidashi3").SendMessage("CloseHikidashi");
	}
}
