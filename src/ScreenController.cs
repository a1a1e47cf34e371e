/*
 * Sets up the camera and navigation for one screen when that screen's object starts. Start hides
 * the panel's move buttons, runs optional pre-move hooks, hands the left, right and back targets
 * to the PanelWall object, and loads the camera pose for ApplicationController.nowScreenNo. The
 * camera then either tweens to that pose with movement locked or snaps to it, and both paths end
 * in MoveEndKyotsuProc, which fires end messages, unlocks movement and either redirects to another
 * screen by event flags or shows the move buttons again. Subclasses hook in through SetCameraPos,
 * MoveStartProc and MoveEndProc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ScreenController : MonoBehaviour
{
	[SerializeField]
	private int m_LeftScreenNo;

	[SerializeField]
	private int m_RightScreenNo;

	[SerializeField]
	private int m_BackScreenNo;

	[SerializeField]
	[Tooltip("スクリーンを表示した際にイベント情報を更新したいとき")]
	private bool m_OnSaveEvent;
	
	[SerializeField]
	private int m_SaveEventNo;

	[SerializeField]
	[Tooltip("移動元のスクリーンに戻りたいとき")]
	private bool m_OnBeforeBack;

	[SerializeField]
	[Tooltip("イベント発生で戻り先を変えたいとき")]
	private bool m_OnEventBack;

	[SerializeField]
	private int m_EventNo;

	[SerializeField]
	private int m_EventBackScreenNo;

	[SerializeField]
	[Tooltip("カメラの移動設定")]
	private bool m_OnMoveCamera;

	[SerializeField]
	private float m_MoveCameraDelay;

	[SerializeField]
	[Tooltip("カメラ移動を対象外とするスクリーンを設定")]
	private int[] m_IgnoreMoveCameraScreen;
	
	[SerializeField]
	[Tooltip("カメラ移動終了時にスクリーンを切り替える")]
	private bool m_OnMoveEndChangeScreen;

	[SerializeField]
	private int m_OnMoveEndChangeScreenNo;

	[SerializeField]
	private float m_OnMoveEndChangeDelay;

	[SerializeField]
	[Tooltip("戻るボタン押下時にSendMessageを使う")]
	private bool m_OnBackSendMessage;
	
	[SerializeField]
	private string m_BackSendTag;
	
	[SerializeField]
	private string m_BackSendMessage;

	[SerializeField]
	[Tooltip("カメラの移動前にSendMessageを使う")]
	private bool m_OnMoveStartSendMessageObj;
	
	[SerializeField]
	private string m_OnMoveStartSendTag;
	
	[SerializeField]
	private string m_OnMoveStartSendMessage;

	[SerializeField]
	[Tooltip("カメラ移動終了時にSendMessageを使う")]
	private bool m_OnMoveEndSendMessageObj;
	
	[SerializeField]
	private string m_OnMoveEndSendTag;
	
	[SerializeField]
	private string m_OnMoveEndSendMessage;
	
	[SerializeField]
	private float m_OnMoveEndSendMessageDelay;

	[SerializeField]
	private bool m_OnMoveEndSendMessageObj2;
	
	[SerializeField]
	private string m_OnMoveEndSendTag2;
	
	[SerializeField]
	private string m_OnMoveEndSendMessage2;

	[SerializeField]
	[Tooltip("イベント後にスクリーンを置き換えたいとき")]
	private bool m_OnSwitchScreen;
	
	[SerializeField]
	private int m_OnSwitchScreenNo;

	/// <summary>
	/// Every listed event flag must be set for the switch; the default one-element array checks
	/// event index 0.
	/// </summary>
	[SerializeField]
	private int[] m_OnSwitchEventNo = new int[1];

	[SerializeField]
	[Tooltip("イベント前にスクリーンを置き換えたいとき")]
	private bool m_OnSwitchScreenBeforeEvent;
	
	[SerializeField]
	private int m_OnSwitchBeforeEventScreenNo;

	[SerializeField]
	private int[] m_OnSwitchBeforeEventNo = new int[1];
	
	[SerializeField]
	private float m_MoveCameraTime = 0.8f;
	
	/// <summary>
	/// Holds the move, rotate and FOV tweens so OnDestroy can kill them; it is only assigned once a
	/// move starts.
	/// </summary>
	private Sequence m_MySequence;
	/// <summary>
	/// True from just before the sequence is built until the move tween completes, which tells
	/// OnDestroy whether a live sequence exists.
	/// </summary>
	private bool m_OnMove;
	
	protected ScreenCameraInfo m_CameraInfo;
	
	// Use this for initialization
	protected virtual void Start() 
	{
		//画面遷移ボタン初期化
		GameObject.FindWithTag ("PanelWall").SendMessage ("UnDispMoveButton");
		
		//カメラ移動を開始する際に消去したいオブジェクト
		if (m_OnMoveStartSendMessageObj)
		{
			GameObject.FindWithTag (m_OnMoveStartSendTag).SendMessage (m_OnMoveStartSendMessage);
		}
		
		//子クラスのカメラ移動前処理
		MoveStartProc ();
		
		//スクリーンを表示した際にイベント情報を更新したい場合
		if(m_OnSaveEvent)
		{
			//ここでイベント情報を保存
			ApplicationController.SaveEventInfoProc(m_SaveEventNo);
		}

		MoveButtonInfo _info = new MoveButtonInfo (m_LeftScreenNo,
		                                         m_RightScreenNo,
		                                         m_BackScreenNo,
		                                         m_OnEventBack,
		                                         m_EventNo,
		                                         m_EventBackScreenNo,
		                                         m_OnBeforeBack,
		                                         m_OnBackSendMessage,
		                                         m_BackSendTag,
		                                         m_BackSendMessage);

		//画面遷移ボタンのスクリーン番号をセット
		GameObject.FindWithTag ("PanelWall").SendMessage ("SetMoveButton", _info);

		//子クラスのカメラ位置セットメソッド 基本はスクリーン毎に配置したテーブルからカメラ位置をセット
		SetCameraPos ();

		m_OnMove = false;

		// Tweens only when enabled and the previous screen, ApplicationController.beforeScreenNo,
		// is not in m_IgnoreMoveCameraScreen; otherwise the camera snaps and the end steps run in
		// the same frame.
		if (m_OnMoveCamera && !CheckIgnoreMoveScreen())
		{
			//カメラを移動させる場合
			StartCoroutine (MoveCameraProc(m_CameraInfo));
		}
		else
		{
			NoMoveCameraProc(m_CameraInfo);
			MoveEndKyotsuProc ();
		}
	}

	//子クラスのカメラ位置設定メソッド
	protected virtual void SetCameraPos()
	{
		SetCameraPos _pos = new SetCameraPos ();

		//テーブルを参照し該当スクリーン番号のカメラ位置情報をセット
		m_CameraInfo = _pos.ScreenPos (ApplicationController.nowScreenNo);
	}

	/// <summary>
	/// Shared end step: called directly after a snap, or from the move tween's OnComplete. For each
	/// delayed action, a delay of exactly 0 acts at once and any other value goes through a
	/// coroutine.
	/// </summary>
	private void MoveEndKyotsuProc ()
	{
		//子クラス用終了処理
		MoveEndProc ();

		//カメラ移動終了時にスクリーンを動かしている場合
		if (m_OnMoveEndChangeScreen) 
		{
			if (m_OnMoveEndChangeDelay == 0f) 
			{
				GameObject.FindWithTag ("PanelWall").SendMessage ("OnScreenButton", m_OnMoveEndChangeScreenNo);
			} 
			else 
			{
				//遅延時間設定があれば一定時間遅らせて動かす
				StartCoroutine (MoveEndDelayChangeScreen ());
			}
		}
		
		//カメラ移動終了時にSendMessageを使用する場合
		if (m_OnMoveEndSendMessageObj)
		{
			if (m_OnMoveEndSendMessageDelay == 0f) 
			{
				GameObject.FindWithTag (m_OnMoveEndSendTag).SendMessage (m_OnMoveEndSendMessage);
			} 
			else 
			{
				//遅延時間設定があれば一定時間遅らせる
				StartCoroutine (MoveEndDelaySendMessage());
			}
		}
		
		//カメラ移動終了時にSendMessageを使用する場合
		if (m_OnMoveEndSendMessageObj2)
		{
			GameObject.FindWithTag (m_OnMoveEndSendTag2).SendMessage (m_OnMoveEndSendMessage2);
		}

		//画面遷移可能ボタン
		if(m_LeftScreenNo != 0 || m_RightScreenNo != 0 || m_BackScreenNo != 0)
		{
			ApplicationController.onMoveLock = false;
		}

		//イベント終了後にスクリーンを置き換える
		if(m_OnSwitchScreen && CheckSwitchScreenEvent())
		{
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton",m_OnSwitchScreenNo);
		}
		else if(m_OnSwitchScreenBeforeEvent && CheckSwitchScreenBeforeEvent())
		{
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton",m_OnSwitchBeforeEventScreenNo);
		}
		else
		{
			//画面遷移ボタンを表示
			GameObject.FindWithTag ("PanelWall").SendMessage ("DispMoveButton");
		}
	}

	/// <summary>
	/// Returns true only if every listed event flag is set, stopping at the first unset one; an
	/// empty list returns true.
	/// </summary>
	private bool CheckSwitchScreenEvent()
	{
		bool _onSwitch = true;
		
		//イベントフラグ情報と比較
		for(int i = 0; i < m_OnSwitchEventNo.Length; i++)
		{
			//条件となるイベントが発生していなかった場合
			if(!ApplicationController.eventInfo[m_OnSwitchEventNo[i]])
			{
				_onSwitch = false;
				break;
			}
		}
		
		return _onSwitch;
	}

	/// <summary>
	/// Mirror of CheckSwitchScreenEvent: true only if none of the listed events has happened, and
	/// true for an empty list.
	/// </summary>
	private bool CheckSwitchScreenBeforeEvent()
	{
		bool _onSwitch = true;
		
		//イベントフラグ情報と比較
		for(int i = 0; i < m_OnSwitchBeforeEventNo.Length; i++)
		{
			//条件となるイベントが発生していた場合
			if(ApplicationController.eventInfo[m_OnSwitchBeforeEventNo[i]])
			{
				_onSwitch = false;
				break;
			}
		}
		
		return _onSwitch;
	}

	private IEnumerator MoveEndDelayChangeScreen ()
	{
		yield return new WaitForSeconds (m_OnMoveEndChangeDelay);
		GameObject.FindWithTag ("PanelWall").SendMessage ("OnScreenButton", m_OnMoveEndChangeScreenNo);
	}

	private IEnumerator MoveEndDelaySendMessage ()
	{
		yield return new WaitForSeconds (m_OnMoveEndSendMessageDelay);
		GameObject.FindWithTag (m_OnMoveEndSendTag).SendMessage (m_OnMoveEndSendMessage);
	}

	/// <summary>
	/// Kills the camera tweens if the object goes away mid-move, so they stop driving Camera.main
	/// and the OnComplete that calls MoveEndKyotsuProc does not run.
	/// </summary>
	private void OnDestroy()
	{
		if (m_OnMove)
		{
			m_MySequence.Kill ();
		}
	}
	
	//指定スクリーンの場合はカメラを動かさない
	private bool CheckIgnoreMoveScreen()
	{
		bool _onIgnore = false;

		for(int i = 0; i < m_IgnoreMoveCameraScreen.Length; i++)
		{
			if(m_IgnoreMoveCameraScreen[i] == ApplicationController.beforeScreenNo)
			{
				_onIgnore = true;
				break;
			}
		}

		return _onIgnore;
	}

	/// <summary>
	/// Locks movement before the delay so it stays blocked while waiting. FOV is chosen by aspect
	/// flags with onAspect12 checked first, so it wins if both are set. Position, rotation and FOV
	/// all run over m_MoveCameraTime (0.8 seconds by default), and the end callback hangs on the
	/// position tween, which has that same duration.
	/// </summary>
	private IEnumerator MoveCameraProc (ScreenCameraInfo _info)
	{
		ApplicationController.onMoveLock = true;

		yield return new WaitForSeconds (m_MoveCameraDelay);

		//アスペクト比でFOVを分ける
		float _fov = 0;
		if (ApplicationController.onAspect12) 
		{
			_fov = _info.camera12FOV;
		}
		else if (ApplicationController.onAspect919)
		{
			_fov = _info.camera919FOV;
		}
		else 
		{
			_fov = _info.cameraFOV;
		}
		
		m_OnMove = true;

		//DOTween移動制作
		m_MySequence = DOTween.Sequence ();

		m_MySequence.Append (Camera.main.gameObject.transform.DOLocalMove(_info.cameraPos,m_MoveCameraTime,false).SetEase (Ease.Linear).OnComplete(()=>
		{
			m_OnMove = false;
			MoveEndKyotsuProc ();
		}));	
		
		m_MySequence.Join (Camera.main.gameObject.transform.DOLocalRotate (_info.cameraRotate, m_MoveCameraTime, RotateMode.Fast));
		
		// Tweens the main camera's fieldOfView from its current value to _fov through a getter and
		// setter lambda.
		m_MySequence.Join (DOTween.To (()=> Camera.main.GetComponent<Camera> ().fieldOfView, n => Camera.main.GetComponent<Camera> ().fieldOfView = n, _fov, m_MoveCameraTime));
	}
	
	/// <summary>
	/// Applies the same pose instantly, with the same aspect-based FOV order as MoveCameraProc; the
	/// rotation is built from Euler angles.
	/// </summary>
	private void NoMoveCameraProc (ScreenCameraInfo _info)
	{
		//移動をしない場合は一瞬で移動させる
		Camera.main.transform.localPosition = _info.cameraPos;
		Camera.main.transform.localRotation = Quaternion.Euler (_info.cameraRotate);
		if (ApplicationController.onAspect12) 
		{
			Camera.main.GetComponent<Camera> ().fieldOfView = _info.camera12FOV;
		} 
		else if (ApplicationController.onAspect919)
		{
			Camera.main.GetComponent<Camera> ().fieldOfView = _info.camera919FOV;
		}
		else 
		{
			Camera.main.GetComponent<Camera> ().fieldOfView = _info.cameraFOV;
		}
	}

	//カメラ移動開始前に実行する処理
	protected virtual void MoveStartProc ()
	{
	}

	//カメラ移動メソッド完了後に実行する処理
	protected virtual void MoveEndProc ()
	{
		// Only direct children are scanned; those tagged UnitShikake get MoveEnd, and
		// DontRequireReceiver keeps a child without that method from raising an error.
		foreach (Transform child in gameObject.transform) 
		{
			if(child.tag == "UnitShikake")
			{
				child.SendMessage("MoveEnd",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
