/*
 * Picks the title buttons on each enable: with no save only Start shows, otherwise Load and the
 * Move toggle show. OnMoveButton then swaps between Start and Load and leaves Move as it is.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleButtonObj : MonoBehaviour 
{
	public GameObject m_StartButtonObj;
	public GameObject m_LoadButtonObj;
	public GameObject m_MoveButtonObj;

	void OnEnable()
	{
		if (ApplicationController.saveGameOn == Const.SaveGame.DATA_NASHI) 
		{
			//セーブゲームがない場合
			m_StartButtonObj.SetActive (true);
			m_LoadButtonObj.SetActive (false);
			m_MoveButtonObj.SetActive (false);
		} 
		else 
		{
			//セーブゲームが在る場合
			m_StartButtonObj.SetActive (false);
			m_LoadButtonObj.SetActive (true);
			m_MoveButtonObj.SetActive (true);
		}
	}

	public void OnMoveButton()
	{
		//音再生
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlaySystemButtonTapSound");

		// Reads activeSelf, so each tap flips whichever of Start or Load is showing to the other.
		if (m_StartButtonObj.activeSelf) 
		{
			m_StartButtonObj.SetActive (false);
			m_LoadButtonObj.SetActive (true);
		} 
		else 
		{
			m_StartButtonObj.SetActive (true);
			m_LoadButtonObj.SetActive (false);
		}
	}
}
