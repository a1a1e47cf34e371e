/*
 * Plays a strength-meter minigame in which a slider sweeps between 0 and 1 and the hammer button
 * launches a marble upward with speed proportional to the slider value. Update both moves the
 * slider and watches the marble. If the marble reaches height 2.86, HitBidama completes the event;
 * if it stops or falls back, it is reset and the slider restarts. Awake finds the marble and
 * limits it to vertical motion until success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShikakeHammer : MonoBehaviour 
{
	Slider m_Slider;
	bool m_OnMoveSlider;
	float m_BarValue;
	float m_BarSpeed;
	float m_BarSpeedKanwaTimer;
	bool m_OnUp;
	GameObject m_BidamaObj;
	Rigidbody m_BidamaRigidbody;
	GameObject m_GrpButtonObj;
	bool m_OnCheckBidama;
	[SerializeField]GameObject m_HammerImage;

	void Awake()
	{
		m_GrpButtonObj = this.gameObject.transform.Find( "GrpButtonObj" ).gameObject;
		m_GrpButtonObj.SetActive( false );
		m_Slider = this.gameObject.transform.Find( "GrpButtonObj/Slider" ).GetComponent<Slider>();
		GameObject[] gm = GameObject.FindGameObjectsWithTag( "bidama" );

		// With several tagged objects the last one is kept; with none, the GetComponent below
		// throws.
		for ( int i = 0; i < gm.Length; i ++ )
		{
			m_BidamaObj = gm[i];
		}

		m_BidamaRigidbody = m_BidamaObj.GetComponent<Rigidbody>();
		m_BidamaRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

		SetUpHammerImage();
		m_BarSpeed = 5f;
		m_BarSpeedKanwaTimer = 0f;

		m_OnMoveSlider = false;
		m_OnCheckBidama = false;
	}

	void SetUpHammerImage()
	{
		m_HammerImage.transform.localPosition = new Vector3( 241.7f, -143.2f, 0f );
		m_HammerImage.transform.localRotation = Quaternion.Euler( new Vector3( 0f, 0f, 15f ));
	}

	void MoveEnd()
	{
		m_GrpButtonObj.SetActive( true );
		MoveSlider();
	}

	void MoveSlider()
	{
		m_BarValue = 0f;
		m_OnUp = true;
		m_OnMoveSlider = true;
	}

	void Update()
	{
		if ( m_OnMoveSlider )
		{
			m_BarSpeedKanwaTimer += Time.deltaTime;

			// Every 5 s of sweeping, the speed drops by one from 5 to a floor of 1; MoveSlider
			// resets neither, so the slowdown carries across attempts.
			if ( m_BarSpeedKanwaTimer >= 5f )
			{
				m_BarSpeedKanwaTimer = 0f;

				if ( m_BarSpeed > 1f )
				{
					m_BarSpeed -= 1f;
				}
			}

			// Steps are per frame: at speed 5 a sweep from 0 to 1 takes 20 frames, and at speed 1
			// it takes 100.
			float moveSpeed = 0.01f * m_BarSpeed;
			if ( m_OnUp )
			{
				m_BarValue += moveSpeed;
				m_Slider.value = m_BarValue;

				if ( m_BarValue >= 1f )
				{
					m_OnUp = false;
				}
			}
			else
			{
				m_BarValue -= moveSpeed;
				m_Slider.value = m_BarValue;

				if ( m_BarValue <= 0f )
				{
					m_OnUp = true;
				}
			}
		}

		if ( m_OnCheckBidama )
		{
			// Checked in order: an exact zero velocity, as after a launch at bar value 0, resets;
			// reaching 2.86 succeeds; and a drop to 0.85 or below stops the marble and resets it.
			if ( m_BidamaRigidbody.velocity == Vector3.zero )
			{
				m_OnCheckBidama = false;
				m_BidamaObj.transform.localPosition = new Vector3( -12.49103f, 0.8979679f, -10.8142f );
				MoveSlider();
			}
			else if ( m_BidamaObj.transform.localPosition.y >= 2.86f )
			{
				m_OnCheckBidama = false;
				HitBidama();
			}
			else if ( m_BidamaObj.transform.localPosition.y <= 0.85f )
			{
				m_OnCheckBidama = false;
				m_BidamaRigidbody.velocity = Vector3.zero;
				m_BidamaObj.transform.localPosition = new Vector3( -12.49103f, 0.8979679f, -10.8142f );
				MoveSlider();
			}
		}
	}

	public void OnHammerButton()
	{
		if ( m_OnCheckBidama ){ return; }

		m_OnMoveSlider = false;
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayHammerTatakuSound" );
		HitHammerImage();
		m_BidamaObj.transform.localRotation = Quaternion.identity;
		// A full bar gives about 7 units per second along the marble's up axis.
		m_BidamaRigidbody.velocity = m_BidamaObj.transform.up * ( m_BarValue * 7f );
		m_OnCheckBidama = true;
	}

	void HitHammerImage()
	{
		m_HammerImage.transform.localPosition = new Vector3( 236.7f, -137.5f, 0f );
		m_HammerImage.transform.localRotation = Quaternion.Euler( new Vector3( 0f, 0f, 72.22f ));
		StartCoroutine( CoSetUpHammer() );
	}

	IEnumerator CoSetUpHammer()
	{
		yield return new WaitForSeconds( 0.3f );
		SetUpHammerImage();
	}

	void HitBidama()
	{
		ApplicationController.SaveEventInfoProc( 51 ,52 );
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayHammerBellSound" );
		GameObject.FindWithTag( "ItemController" ).SendMessage( "DeleteItem", Const.Item.HAMMER );
		GameObject.FindWithTag( "UIController" ).SendMessage( "UnDispMenuButton" );
		GameObject.FindWithTag( "ItemController" ).SendMessage( "SetActiveItemSlot", false );

		m_GrpButtonObj.SetActive( false );
		// Snaps the marble to the success height and nudges it over 0.2 s, then frees its Y and Z
		// motion before the room and screen are switched.
		m_BidamaObj.transform.localPosition = new Vector3( -12.49103f, 2.86f, -10.8142f );
		m_BidamaObj.transform.DOLocalMove( new Vector3( -12.49103f, 2.8461f, -10.6817f ), 0.2f ).OnComplete( ()=>
			{
				m_BidamaRigidbody.constraints = RigidbodyConstraints.None;
				m_BidamaRigidbody.constraints = RigidbodyConstraints.FreezePositionX;
				GameObject.FindWithTag( "RoomController" ).SendMessage( "SetActiveMarbleCheckPoint" );
				GameObject.FindWithTag( "PanelWall" ).SendMessage( "OnScreenButton", 756 );
			} );
	}
}
