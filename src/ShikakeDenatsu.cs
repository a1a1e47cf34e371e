/*
 * Runs a two-gauge balancing puzzle in which six buttons each shift a red and a blue gauge of
 * fifteen segments in opposite directions. The OK button succeeds only when both gauges read 10.
 * Awake caches the scene objects, hides the panel and sets the start values to 5 and 13, and
 * MoveEnd later reveals the panel. Each press goes through ButtonProc, which changes and clamps
 * both values, redraws both gauges and plays a short push animation that doubles as an input lock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ShikakeDenatsu : MonoBehaviour 
{
	/// <summary>
	/// Current gauge readings, which ChoseiValue keeps in 0..15; each equals the number of lit
	/// segments.
	/// </summary>
	int m_MemoriRedValue;
	int m_MemoriBlueValue;
	GameObject m_GrpButtonObj;
	GameObject m_GrpMemoriRedObj;
	GameObject m_GrpMemoriBlueObj;
	/// <summary>
	/// True while a push animation runs; ButtonProc drops presses until the tween's OnComplete
	/// clears it.
	/// </summary>
	bool m_OnButton;
	GameObject[] m_MemoriRed = new GameObject[15];
	GameObject[] m_MemoriBlue = new GameObject[15];
	GameObject[] m_ButtonObj = new GameObject[6];

	void Awake()
	{
		GameObject roomController = GameObject.FindWithTag( "RoomController" ).gameObject;
		m_ButtonObj[0] = roomController.transform.Find( "KarakuriBeya/ka_dengenBox_button/ka_dengenBox_button1" ).gameObject;
		m_ButtonObj[1] = roomController.transform.Find( "KarakuriBeya/ka_dengenBox_button/ka_dengenBox_button2" ).gameObject;
		m_ButtonObj[2] = roomController.transform.Find( "KarakuriBeya/ka_dengenBox_button/ka_dengenBox_button3" ).gameObject;
		m_ButtonObj[3] = roomController.transform.Find( "KarakuriBeya/ka_dengenBox_button/ka_dengenBox_button4" ).gameObject;
		m_ButtonObj[4] = roomController.transform.Find( "KarakuriBeya/ka_dengenBox_button/ka_dengenBox_button5" ).gameObject;
		m_ButtonObj[5] = roomController.transform.Find( "KarakuriBeya/ka_dengenBox_button/ka_dengenBox_button6" ).gameObject;
		m_GrpButtonObj = this.gameObject.transform.Find( "GrpButtonObj" ).gameObject;
		m_GrpMemoriRedObj = this.gameObject.transform.Find( "GrpMemoriRed" ).gameObject;
		m_GrpMemoriBlueObj = this.gameObject.transform.Find( "GrpMemoriBlue" ).gameObject;

		m_GrpButtonObj.SetActive( false );
		m_GrpMemoriRedObj.SetActive( false );
		m_GrpMemoriBlueObj.SetActive( false );

		for ( int i = 0; i < m_MemoriRed.Length; i++ )
		{
			string pass = "GrpMemoriRed/Image" + i.ToString();
			m_MemoriRed[i] = this.gameObject.transform.Find( pass ).gameObject;

			string bluePass = "GrpMemoriBlue/Image" + i.ToString();
			m_MemoriBlue[i] = this.gameObject.transform.Find( bluePass ).gameObject;
		}

		m_MemoriRedValue = 5;
		SetMemoriRed();
		m_MemoriBlueValue = 13;
		SetMemoriBlue();
	}

	void SetMemoriRed()
	{
		for ( int i = 0; i < m_MemoriRed.Length; i++ )
		{
			// Lights segments 0..value-1, so 5 shows Image0..Image4, 0 shows none and 15 shows
			// all.
			m_MemoriRed[i].SetActive( i < m_MemoriRedValue );
		}
	}

	void SetMemoriBlue()
	{
		for ( int i = 0; i < m_MemoriBlue.Length; i++ )
		{
			m_MemoriBlue[i].SetActive( i < m_MemoriBlueValue );
		}
	}

	/// <summary>
	/// Reveals the panel and both gauges that Awake hid, and asks the UIController to show its lock
	/// image.
	/// </summary>
	void MoveEnd()
	{
		GameObject.FindWithTag( "UIController" ).SendMessage( "DispLockImage", true );
		m_GrpButtonObj.SetActive( true );
		m_GrpMemoriRedObj.SetActive( true );
		m_GrpMemoriBlueObj.SetActive( true );
	}

	public void OnOKButton()
	{
		// Example from the start state 5/13: button 1 (+3, -1) gives 8/12, then button 2 (+2, -2)
		// gives 10/10, which passes.
		if ( m_MemoriRedValue == 10 && m_MemoriBlueValue == 10 )
		{
			GameObject.FindWithTag( "UIController" ).SendMessage( "UnlockLockImage" );
			m_GrpButtonObj.SetActive( false );
			ApplicationController.SaveEventInfoProc( 15 );
			GameObject.FindWithTag( "PanelWall" ).SendMessage( "UnDispMoveButton" );
			StartCoroutine( MoveScreen() );
		}
		else
		{
			GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayLockKeySound" );
		}
	}

	IEnumerator MoveScreen()
	{
		yield return new WaitForSeconds( 1.0f );
		GameObject.FindWithTag( "PanelWall" ).SendMessage( "OnScreenButton", 706 );
	}

	public void OnButton1()
	{
		ButtonProc( 0, 3, -1 );
	}

	void ButtonProc( int _buttonNo, int _redMoveValue, int _blueMoveValue )
	{
		if ( m_OnButton ){ return; }

		m_OnButton = true;

		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayButtonTapSound" );
		// Clamping happens after each addition, so the excess is lost at a limit: red 14 plus 3
		// becomes 15, and a later -3 gives 12, not 14.
		m_MemoriRedValue = m_MemoriRedValue + _redMoveValue;
		m_MemoriRedValue = ChoseiValue( m_MemoriRedValue );
		SetMemoriRed();
		m_MemoriBlueValue = m_MemoriBlueValue + _blueMoveValue;
		m_MemoriBlueValue = ChoseiValue( m_MemoriBlueValue );
		SetMemoriBlue();

		// The button sinks 0.0355 on local z and returns to the z captured here over two 0.05 s
		// steps.
		float defaultZ =  m_ButtonObj[_buttonNo].transform.localPosition.z;
		float nextZ = defaultZ - 0.0355f;

		Sequence seq = DOTween.Sequence();
		seq.Append( m_ButtonObj[_buttonNo].transform.DOLocalMoveZ( nextZ, 0.05f ));
		seq.Append( m_ButtonObj[_buttonNo].transform.DOLocalMoveZ( defaultZ, 0.05f ).OnComplete( ()=>{ m_OnButton = false; } ));
	}

	int ChoseiValue( int _value )
	{
		if ( _value < 0 ){ _value = 0; }
		if ( _value > 15 ){ _value = 15; }

		return _value;
	}

	public void OnButton2()
	{
		ButtonProc( 1, 2, -2 );
	}

	public void OnButton3()
	{
		ButtonProc( 2, 1, -3 );
	}

	public void OnButton4()
	{
		ButtonProc( 3, -1, 3 );
	}

	public void OnButton5()
	{
		ButtonProc( 4, -2, 2 );
	}

	public void OnButton6()
	{
		ButtonProc( 5, -3, 1 );
	}
}
