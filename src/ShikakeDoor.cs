/*
 * Drives a nine-button keypad that takes a four-digit code. Each press records the button's index
 * plus one, shows it in the next display slot and animates the 3D button, and the fourth digit
 * triggers CheckNumber. A correct code is accepted only once event flags 92 and 93 are set; it
 * then unlocks, clears UI and items and switches screens. Any failure starts a one-second blink in
 * Update that blocks input, then resets the display and the entry index. Awake and OnDestroy swap
 * which of two door-button objects is visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShikakeDoor : MonoBehaviour 
{
	public enum Hoko
	{
		forward,
		back,
		right,
		left
	}

	[SerializeField]GameObject m_DispNumberObj;
	[SerializeField]Text[] m_DispText = new Text[4];

	/// <summary>
	/// Digits entered so far (1..9) and the slot for the next one; the index runs 0..4 and goes
	/// back to 0 only when a blink ends.
	/// </summary>
	int[] m_EnterNumber = new int[4];
	int m_EnterIndex;
	bool m_OnBlink;
	float m_Timer;
	float m_NextTime;
	/// <summary>
	/// Set for the length of the failure blink so ButtonProc drops presses while the display
	/// flashes.
	/// </summary>
	bool m_NoButton;

	public float m_MoveValue = 0.05f;
	public Hoko OsuHoko;
	Vector3 m_OsuHoko;
	GameObject m_GrpButtonObj;
	GameObject m_ShikakeButtonObj;
	GameObject m_ShikakeButtonGRPObj;
	GameObject[] m_ButtonObj = new GameObject[9];
	bool m_OnButton;

	void Awake()
	{
		m_GrpButtonObj = this.gameObject.transform.Find( "GrpButtonObj" ).gameObject;
		m_GrpButtonObj.SetActive( false );

		GameObject room = GameObject.FindWithTag( "RoomController" );
		m_ShikakeButtonObj = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button" ).gameObject;
		m_ShikakeButtonGRPObj = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_buttonGRP" ).gameObject;
		m_ShikakeButtonGRPObj.SetActive( false );
		m_ShikakeButtonObj.SetActive( true );
		m_ButtonObj[0] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button1" ).gameObject;
		m_ButtonObj[1] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button2" ).gameObject;
		m_ButtonObj[2] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button3" ).gameObject;
		m_ButtonObj[3] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button4" ).gameObject;
		m_ButtonObj[4] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button5" ).gameObject;
		m_ButtonObj[5] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button6" ).gameObject;
		m_ButtonObj[6] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button7" ).gameObject;
		m_ButtonObj[7] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button8" ).gameObject;
		m_ButtonObj[8] = room.transform.Find( "Washitsu/wa_door/wa_door_shikake_button/wa_door_shikake_button9" ).gameObject;

		ResetNumber();
	}

	/// <summary>
	/// Reverses the swap made in Awake: the pressable button set is hidden and the group object is
	/// shown again.
	/// </summary>
	void OnDestroy()
	{
		m_ShikakeButtonObj.SetActive( false );
		m_ShikakeButtonGRPObj.SetActive( true );
	}

	void ResetNumber()
	{
		for( int i = 0; i < m_DispText.Length; i ++ )
		{
			m_DispText[i].text = "*";
		}
	}

	void MoveEnd()
	{
		GameObject.FindWithTag( "UIController" ).SendMessage( "DispLockImage", true );
		m_GrpButtonObj.SetActive( true );
	}

	void Update()
	{
		if ( m_OnBlink )
		{
			m_Timer += Time.deltaTime ;

			// The first toggle comes after 0.2 s, then one every 0.1 s (0.3, 0.4 … 0.9), with at
			// most one per frame, so slow frames give fewer flashes.
			if ( m_Timer > m_NextTime )
			{
				m_DispNumberObj.SetActive( !m_DispNumberObj.activeSelf );
				m_NextTime += 0.1f;
			}

			if ( m_Timer >= 1.0f )
			{
				m_OnBlink = false;
				// Forcing the display on at 1 s keeps the blink from ending on a hidden frame.
				m_DispNumberObj.SetActive( true );
				m_EnterIndex = 0;

				ResetNumber();
				m_NoButton = false;
			}
		}
	}

	public void OnButton1()
	{
		ButtonProc( 0 );
	}

	void ButtonProc( int _buttonNo )
	{
		// Presses are dropped once flag 94 is set, during a blink, or while a press animates; on
		// entry the index must be below 4.
		if ( ApplicationController.eventInfo[94]){ return; }
		if ( m_NoButton ){ return; }
		if ( m_OnButton ){ return; }

		m_OnButton = true;

		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayButtonTapSound" );
		m_EnterNumber[m_EnterIndex] = _buttonNo + 1;
		m_DispText[m_EnterIndex].text = m_EnterNumber[m_EnterIndex].ToString();
		m_EnterIndex ++;

		// The check runs before the press animation starts, and a failed check only arms the
		// blink, so the animation still plays.
		if ( m_EnterIndex > 3 ){ CheckNumber(); }

		Vector3 defaultPos = m_ButtonObj[_buttonNo].transform.localPosition;
		Vector3 movePos = SetMoveValue( _buttonNo );
		Vector3 nextPos = m_ButtonObj[_buttonNo].transform.localPosition + movePos;

		Sequence seq = DOTween.Sequence();
		seq.Append( m_ButtonObj[_buttonNo].transform.DOLocalMove( nextPos, 0.05f ));
		seq.Append( m_ButtonObj[_buttonNo].transform.DOLocalMove( defaultPos, 0.05f ).OnComplete( ()=>{m_OnButton = false;} ));
	}

	void CheckNumber()
	{
		// Without both flags 92 and 93, every code fails, including the correct one.
		if ( !ApplicationController.eventInfo[92] || !ApplicationController.eventInfo[93] )
		{
			BlickProc();
			return;
		}

		// Digits are button numbers counted from 1, so the accepted order is buttons 2, 6, 1, 3.
		if ( m_EnterNumber[0] == 2 && m_EnterNumber[1] == 6 && m_EnterNumber[2] == 1 && m_EnterNumber[3] == 3 )
		{
			GameObject.FindWithTag( "UIController" ).SendMessage( "UnlockLockImage" );
			m_GrpButtonObj.SetActive( false );
			ApplicationController.SaveEventInfoProc( 94 );
			GameObject.FindWithTag( "ItemController" ).SendMessage( "DeleteItem", Const.Item.MEMO_OPEN );
			GameObject.FindWithTag( "UIController" ).SendMessage( "UnDispMenuButton" );
			GameObject.FindWithTag( "PanelWall" ).SendMessage( "UnDispMoveButton" );
			GameObject.FindWithTag( "ItemController" ).SendMessage( "SetActiveItemSlot", false );

			StartCoroutine( MoveScreen() );
		}
		else
		{
			BlickProc();
		}
	}

	IEnumerator MoveScreen()
	{
		yield return new WaitForSeconds( 1.0f );
		GameObject.FindWithTag( "PanelWall" ).SendMessage( "OnScreenButton", 674 );
	}

	void BlickProc()
	{
		m_NoButton = true;
		m_Timer = 0f;
		m_NextTime = 0.2f;
		m_OnBlink = true;
	}

	/// <summary>
	/// Offsets along the button's own forward or right axis, negated for back and left; the default
	/// m_MoveValue moves 0.05 units.
	/// </summary>
	Vector3 SetMoveValue( int _buttonNo )
	{
		if ( OsuHoko == Hoko.forward )
		{
			return m_ButtonObj[_buttonNo].transform.forward * m_MoveValue;
		}
		else if ( OsuHoko == Hoko.back )
		{
			return m_ButtonObj[_buttonNo].transform.forward * -m_MoveValue;
		}
		else if ( OsuHoko == Hoko.right )
		{
			return m_ButtonObj[_buttonNo].transform.right * m_MoveValue;
		}
		else
		{
			return m_ButtonObj[_buttonNo].transform.right * -m_MoveValue;
		}
	}

	public void OnButton2()
	{
		ButtonProc( 1 );
	}

	public void OnButton3()
	{
		ButtonProc( 2 );
	}
	public void OnButton4()
	{
		ButtonProc( 3 );
	}

	public void OnButton5()
	{
		ButtonProc( 4 );
	}

	public void OnButton6()
	{
		ButtonProc( 5 );
	}

	public void OnButton7()
	{
		ButtonProc( 6 );
	}

	public void OnButton8()
	{
		ButtonProc( 7 );
	}

	public void OnButton9()
	{
		ButtonProc( 8 );
	}
}
