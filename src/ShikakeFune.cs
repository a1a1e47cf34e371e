/*
 * Runs a four-dial combination lock whose dial positions live in the shared
 * ApplicationController.shikakeFunePass array. Each button advances one dial to the next of eight
 * 45-degree steps, wrapping after the last. Update then animates that dial about the chosen local
 * axis while holding ApplicationController.onMoveLock. OK compares the four positions with m_Ango,
 * optionally only after a hint flag is set, and on a match saves m_EventNo and can switch screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShikakeFune : MonoBehaviour 
{
	public enum DialAngle
	{
		x,
		y,
		z
	}

	public string m_Tag;
	public string m_Dial1Pass;
	public string m_Dial2Pass;
	public string m_Dial3Pass;
	public string m_Dial4Pass;
	public DialAngle Type;
	public int m_EventNo;
	public bool m_OnHint;
	public int m_HintNo;
	public bool m_OnMoveScreenAfterUnlock;
	public int m_MoveScreenNo;

	/// <summary>
	/// Expected dial positions, stored as indices into m_KaitenKakudo rather than as angles.
	/// </summary>
	public int[] m_Ango = new int[4];
	public float[] m_KaitenKakudo = new float[]{0f, -45f, -90f, -135f, -180f, -225f, -270f, -315f };

	GameObject m_GrpButtonObj;
	GameObject[] m_DialObj = new GameObject[4];

	float m_StartKakudo;
	float m_EndKakudo;
	bool m_OnKaiten;
	float m_Timer;
	int m_KaitenIdx;

	void Awake()
	{
		m_GrpButtonObj = this.gameObject.transform.Find( "GrpButtonObj" ).gameObject;
		m_GrpButtonObj.SetActive( false );
		GameObject gm = GameObject.FindWithTag( m_Tag );
		m_DialObj[0] = gm.transform.Find( m_Dial1Pass ).gameObject;
		m_DialObj[1] = gm.transform.Find( m_Dial2Pass ).gameObject;
		m_DialObj[2] = gm.transform.Find( m_Dial3Pass ).gameObject;
		m_DialObj[3] = gm.transform.Find( m_Dial4Pass ).gameObject;
	}

	void MoveEnd()
	{
		GameObject.FindWithTag( "UIController" ).SendMessage( "DispLockImage", true );
		m_GrpButtonObj.SetActive( true );
	}

	void Update()
	{
		if ( m_OnKaiten )
		{
			// The factor 8 makes a turn last about 0.125 s. LerpAngle takes the short way, so
			// moving from -315 to 0 turns a further -45 instead of spinning back.
			m_Timer += Time.deltaTime * 8f;
			float kakudo = Mathf.LerpAngle( m_StartKakudo, m_EndKakudo, m_Timer );

			if ( Type == DialAngle.x )
			{
				m_DialObj[m_KaitenIdx].transform.localEulerAngles = new Vector3( kakudo, 0f, 0f );
			}
			else if ( Type == DialAngle.y )
			{
				m_DialObj[m_KaitenIdx].transform.localEulerAngles = new Vector3( 0f, kakudo, 0f );
			}
			else
			{
				m_DialObj[m_KaitenIdx].transform.localEulerAngles = new Vector3( 0f, 0f, kakudo );
			}

			// LerpAngle clamps t, so the dial rests at its end angle before the movement lock is
			// released here.
			if ( m_Timer > 1f )
			{
				m_OnKaiten = false;
				ApplicationController.onMoveLock = false;
			}
		}
	}

	public void OnOKButton()
	{
		// When a hint is required and its flag is unset, the lock sound plays even if the dials
		// are right.
		if ( m_OnHint && !ApplicationController.eventInfo[m_HintNo] )
		{
			GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayLockKeySound" );
			return;
		}

		if ( ApplicationController.shikakeFunePass[0] == m_Ango[0] &&
			ApplicationController.shikakeFunePass[1] == m_Ango[1] &&
			ApplicationController.shikakeFunePass[2] == m_Ango[2] &&
			ApplicationController.shikakeFunePass[3] == m_Ango[3] )
		{
			GameObject.FindWithTag( "UIController" ).SendMessage( "UnlockLockImage" );
			m_GrpButtonObj.SetActive( false );
			ApplicationController.SaveEventInfoProc( m_EventNo );

			if ( m_OnMoveScreenAfterUnlock )
			{
				GameObject.FindWithTag( "PanelWall" ).SendMessage( "UnDispMoveButton" );
				StartCoroutine( MoveScreen() );
			}
		}
		else
		{
			GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayLockKeySound" );
		}
	}

	IEnumerator MoveScreen()
	{
		yield return new WaitForSeconds( 1.0f );
		GameObject.FindWithTag( "PanelWall" ).SendMessage( "OnScreenButton", m_MoveScreenNo );
	}

	public void OnButton1()
	{
		ButtonProc( 0 );
	}

	void ButtonProc( int _buttonNo )
	{
		// Only one dial turns at a time.
		if ( m_OnKaiten ){ return; }

		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayButtonTapSound" );
		// Example: a dial at index 7 starts from -315, its value becomes 8, wraps to 0 and ends at
		// 0 degrees; stored values must already be valid indices.
		m_StartKakudo = m_KaitenKakudo[ApplicationController.shikakeFunePass[_buttonNo]];
		ApplicationController.shikakeFunePass[_buttonNo] ++; 
		if ( ApplicationController.shikakeFunePass[_buttonNo] > m_KaitenKakudo.Length - 1 ){ ApplicationController.shikakeFunePass[_buttonNo] = 0; }
		m_EndKakudo = m_KaitenKakudo[ApplicationController.shikakeFunePass[_buttonNo]];

		StartKaitenProc( _buttonNo );
	}

	void StartKaitenProc( int _buttonNo )
	{
		ApplicationController.onMoveLock = true;
		m_KaitenIdx = _buttonNo;
		m_Timer = 0f;
		m_OnKaiten = true;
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
}
