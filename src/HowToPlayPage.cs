/*
 * Shared OnEnable for how-to-play pages: each enable shifts the page mark on 3:4 and shows exactly
 * one of the two text objects, the AR one only when the language is ARABIC.
 */
using UnityEngine;

public class HowToPlayPage : MonoBehaviour {

	//ヒョウジユウムーブ用
	public GameObject m_PageMarkObj;

	//通常表記
	public GameObject m_LocalizeObj;
	//アラビア表記
	public GameObject m_LocalizeARObj;

	protected virtual void OnEnable () {

		//３：４の時
		if (ApplicationController.onAspect34) {
			// Other aspects keep the scene position.
			m_PageMarkObj.transform.localPosition = new Vector3(-340, 390, 0);
		}

		//アラビア文字はUGUI(RectMask2D)でやると死ぬので別オブジェクト制御
		if (ApplicationController.language == Const.Language.ARABIC) {
			m_LocalizeObj.SetActive(false);
			m_LocalizeARObj.SetActive(true);
		} else {
			m_LocalizeObj.SetActive(true);
			m_LocalizeARObj.SetActive(false);
		}
	}
}
