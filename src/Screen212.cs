/*
 * The box button follows a fixed order: the first press gives FUNE_OMOCHA and sets event 5, the
 * next press slides the yo_hako_sokoFuta lid open, and a later press gives IC_CARD once under
 * event 42. The open state lives only in this instance, and OnDestroy puts the lid back at the
 * position saved in Start, so the lid must be opened again on each visit.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen212 : MonoBehaviour
{
	//Env/Yoshitsu/yo_hako_sokoFuta のどちらか
	private	GameObject	m_HakoSokoFutaObj;
	private	Vector3		m_HakoSokoFutaObjPosBK;
	private bool		m_OnOpenSokoFuta;
	private	bool		m_OnOpen;

	void Start()
	{
		m_HakoSokoFutaObj = GameObject.FindWithTag("RoomController").transform.Find("Yoshitsu/yo_hako_sokoFuta").gameObject;

		m_HakoSokoFutaObjPosBK = m_HakoSokoFutaObj.transform.localPosition;
	}
	void OnDestroy()
	{
		if(m_OnOpenSokoFuta) {
			//ふたの位置
			m_HakoSokoFutaObj.transform.localPosition = m_HakoSokoFutaObjPosBK;
		}
	}

	public void OnHakoButton()
	{
		if(m_OnOpen)	return;

		if(!ApplicationController.eventInfo[5]) {
			GameObject.FindWithTag("ItemController").SendMessage("GetItem", Const.Item.FUNE_OMOCHA);
			
			ApplicationController.SaveEventInfoProc(5);
			return;
		}

		//ふたを開けてないので開ける
		if(!m_OnOpenSokoFuta) {
			OpenSokoFuta();
			return;

		}

		if(!ApplicationController.eventInfo[42]) {
			GameObject.FindWithTag("ItemController").SendMessage("GetItem", Const.Item.IC_CARD);
				
			ApplicationController.SaveEventInfoProc(42);
		}
	}

	private void OpenSokoFuta()
	{
		// m_OnOpen and the global onMoveLock stay true through both 0.3-second tweens, about 0.6
		// seconds, and are cleared only in the last tween's OnComplete.
		m_OnOpen = true;

		ApplicationController.onMoveLock = true;

		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenBoxSound");

		Sequence sequence = DOTween.Sequence();

		sequence.Append( m_HakoSokoFutaObj.transform.DOLocalMoveY(0.51f, 0.3f));
		sequence.Append( m_HakoSokoFutaObj.transform.DOLocalMoveX(-9.75f, 0.3f).OnComplete( ()=>{
			ApplicationController.onMoveLock = false;
			m_OnOpenSokoFuta = true;
			m_OnOpen = false;
			
		}));
	}
}
