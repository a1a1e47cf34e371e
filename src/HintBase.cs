/*
 * Base component for a paged hint prefab. Start finds its buttons and one child named PageK per
 * entry in m_ScreenNo, picks the start page, and shows it. Each time a page is shown, the main
 * camera is set from that page's screen number, a subclass stages room objects, the arrow and
 * answer buttons are updated, an event may be saved, and SetHintPage is sent to the page.
 * Subclasses hook in through three virtual methods called in order: BackUpGameObjectState once in
 * Start, SetObjectState on every page change, and RestoreGameObject when SetRestoreGameObject
 * arrives at close. The serialized flags pick which tagged objects receive restore messages.
 */
using UnityEngine;
using DG.Tweening;
using StringLiteral = Const.StringLiteral;

public class HintBase : MonoBehaviour {
	//画面Noと対応を記載したテーブルのサイズをヒントインスタンス時に決める(composite color's Page1,Page3 etc..)
	int m_PageCount;

	//遷移先の変更
	[Header("**Change Start Page**")]
	[SerializeField]
	int m_HintScreenNo = 0;
	/// <summary>
	/// m_StartPageNo is one-based and is used only when m_HintScreenNo is nonzero and equals
	/// ApplicationController.nowScreenNo; for example, 3 gives m_PageNo 2.
	/// </summary>
	[SerializeField]
	int m_StartPageNo = 0;

	//答えを見た!
	[Header("**On Answer**")]
	[SerializeField]
	bool m_OnAnswer = false;

	//イベントの保存
	[Header("**Save Event**")]
	[SerializeField]
	bool m_OnEvent = false;
	/// <summary>
	/// Event id passed to ApplicationController.SaveEventInfoProc.
	/// </summary>
	[SerializeField]
	int m_EventNo = 0;
	/// <summary>
	/// One-based page that triggers the save; 0 turns saving off even when m_OnEvent is set.
	/// </summary>
	[SerializeField]
	int m_SaveEventPageNo = 0;

	//引き出し状態の変更
	[Header("**Hikidashi State**")]
	[SerializeField]
	bool m_OnChangeHikidashiState1 = false;
	[SerializeField]
	bool m_OnChangeHikidashiState2 = false;
	[SerializeField]
	bool m_OnChangeHikidashiState3 = false;
	[SerializeField]
	bool m_OnChangeHikidashiState4 = false;

	//開き状態の変更
	[Header("**Hiraki State**")]
	[SerializeField]
	bool m_OnChangeHirakiState1 = false;
	[SerializeField]
	bool m_OnChangeHirakiState2 = false;
	[SerializeField]
	bool m_OnChangeHirakiState3 = false;
	[SerializeField]
	bool m_OnChangeHirakiState4 = false;
	[SerializeField]
	bool m_OnChangeHirakiState5 = false;

	/// <summary>
	/// Zero-based index into m_PageObj and m_ScreenNo; it is protected so subclasses can branch on
	/// the current page.
	/// </summary>
	protected int m_PageNo;
	/// <summary>
	/// True while an arrow or answer button tween is running, so taps arriving in that window are
	/// dropped.
	/// </summary>
	bool m_OnButton;

	GameObject m_RightButtonObj;
	GameObject m_LeftButtonObj;
	GameObject m_AnswerButtonObj;
	GameObject m_CloseImageObj;
	GameObject m_HintItemBGObj;

	/// <summary>
	/// m_ScreenNo holds the screen number for each page, with index matching the PageK child; its
	/// length sets the page count.
	/// </summary>
	[Header("**Screen No**")]
	[SerializeField]
	int[] m_ScreenNo = new int[2];
	/// <summary>
	/// Replaced in Start by an array sized to m_ScreenNo.
	/// </summary>
	GameObject[] m_PageObj = new GameObject[2];

	/// <summary>
	/// m_HoseiPageNo lists one-based page numbers paired by index with m_HoseiPos.
	/// </summary>
	[Header("**Camera Hosei**")]
	[SerializeField]
	int[] m_HoseiPageNo = new int[1];
	/// <summary>
	/// Each position here replaces the computed camera position for the page at the same index in
	/// m_HoseiPageNo; rotation and FOV are left as computed.
	/// </summary>
	[SerializeField]
	Vector3[] m_HoseiPos = new Vector3[]{
		new Vector3(0.0f, 0.0f, 0.0f)
	};



	void Start () {

		m_RightButtonObj = this.gameObject.transform.Find(StringLiteral.HintRightButton.ToString()).gameObject;
		m_LeftButtonObj = this.gameObject.transform.Find(StringLiteral.HintLeftButton.ToString()).gameObject;
		m_AnswerButtonObj = this.gameObject.transform.Find(StringLiteral.HintAnswerButton.ToString()).gameObject;
		m_CloseImageObj = this.gameObject.transform.Find(StringLiteral.HintCloseButton.ToString() + "/" + StringLiteral.CloseImage.ToString()).gameObject;
		m_HintItemBGObj = this.gameObject.transform.Find(StringLiteral.HintItemBG.ToString()).gameObject;

		//３：４の時
		if (ApplicationController.onAspect34) {
			// The answer button shares the right button's slot, which works because SetDispButton
			// shows right only below the last page and answer only on the last page.
			m_RightButtonObj.transform.localPosition = new Vector3(310, -378, 0);
			m_LeftButtonObj.transform.localPosition = new Vector3(-310, -378, 0);
			m_AnswerButtonObj.transform.localPosition = new Vector3(310, -378, 0);
		} else {
			m_RightButtonObj.transform.localPosition = new Vector3(260, -378, 0);
			m_LeftButtonObj.transform.localPosition = new Vector3(-260, -378, 0);
			m_AnswerButtonObj.transform.localPosition = new Vector3(250, -378, 0);
		}

		//画面数のカウント値でページ数設定
		m_PageCount = m_ScreenNo.Length;

		// Rebuilt to m_ScreenNo length; a missing PageK child makes Find return null and the
		// .gameObject access below throw.
		m_PageObj = new GameObject[m_PageCount];
		for (int i = 0; i < m_PageObj.Length; i++){
			string strGameObj = "Page" + (i + 1);
			m_PageObj[i] = this.gameObject.transform.Find(strGameObj).gameObject;
		}
		// Every page starts hidden so that only the page DispPage activates is visible.
		for (int i = 0; i < m_PageObj.Length; i++) {
			m_PageObj[i].SetActive(false);
		}

		// Any other case starts on the first page.
		if (m_HintScreenNo != 0 && ApplicationController.nowScreenNo == m_HintScreenNo) {
			m_PageNo = m_StartPageNo - 1;
		} else {
			m_PageNo = 0;
		}
		 
		//GameObjectのStateのbackup
		BackUpGameObjectState();

		// Must come after the backup, since DispPage runs SetObjectState, which changes the
		// objects being saved.
		DispPage();
	}

	//画面遷移
	void DispPage() {

		// The page is activated first, and SetHintPage is sent last, after the camera and room
		// objects are set for it.
		m_PageObj[m_PageNo].SetActive(true);

		//画面ネタからカメラの設定をする
		SetCameraPos();

		//ゲームオブジェクトを変更する
		SetObjectState();

		//ボタンの表示状態
		SetDispButton();

		//イベント進展
		SaveEventInfo();

		//各ページの初期化処理
		m_PageObj[m_PageNo].SendMessage(StringLiteral.SetHintPage.ToString());

	}

	//ゲームオブジェクトのStateのbackup
	protected virtual void BackUpGameObjectState() {
	}
	
	//画面ネタからカメラの設定をする
	void SetCameraPos() {
		// Camera position, rotation and the three FOVs come from the screen number of the current
		// page.
		SetCameraPos setCameraPos = new SetCameraPos();
		ScreenCameraInfo screenCameraInfo = setCameraPos.ScreenPos (m_ScreenNo [m_PageNo]);

		GameObject camera = Camera.main.gameObject;
		camera.transform.localPosition = screenCameraInfo.cameraPos;
		camera.transform.localRotation = Quaternion.Euler (screenCameraInfo.cameraRotate);

		// The onAspect12 flag is checked before onAspect919, so if both were set the 12 FOV would
		// win; neither gives cameraFOV.
		if (ApplicationController.onAspect12) {
			camera.GetComponent<Camera>().fieldOfView = screenCameraInfo.camera12FOV;
		}else if (ApplicationController.onAspect919) {
			camera.GetComponent<Camera>().fieldOfView = screenCameraInfo.camera919FOV;
		} else {
			camera.GetComponent<Camera>().fieldOfView = screenCameraInfo.cameraFOV;
		}

		//都合上、ずれが発生しているのでカメラ座標を補正する
		for (int i = 0; i < m_HoseiPageNo.Length; i++) {
			if (m_HoseiPageNo[i] == m_PageNo + 1) {
				camera.transform.localPosition = m_HoseiPos[i];
				break;
			}
		}
	}



	//ボタンの表示状態
	void SetDispButton() {
		// Everything is hidden first, then re-enabled by the rules below.
		m_RightButtonObj.SetActive(false);
		m_LeftButtonObj.SetActive(false);
		m_AnswerButtonObj.SetActive(false);

		// With 3 pages MaxPageNo is 2: page 0 shows right only, page 1 shows both arrows, and page
		// 2 shows left plus answer if m_OnAnswer is set; a single page shows no arrow.
		int MaxPageNo = (m_PageObj.Length - 1);

		//最後のページでは右ボタンは表示しない
		if (m_PageNo < MaxPageNo) {
			m_RightButtonObj.SetActive(true);
		} 
		//最初のページでは左ボタンは表示しない
		if (m_PageNo > 0) {
			m_LeftButtonObj.SetActive(true);
		}
		//最後のページでは答えボタンは表示する
		if (m_OnAnswer && m_PageNo == MaxPageNo) {
			m_AnswerButtonObj.SetActive(true);
		}
	}

	//右ボタン
	void OnRightButton() {
		if (m_OnButton) { return; }
		m_OnButton = true;
		GameObject.FindWithTag(StringLiteral.AudioMixerControllerTag.ToString()).SendMessage("PlaySystemButtonTapSound");

		//ボタンが縮小しながら戻ったらページ移動
		m_RightButtonObj.transform.Find("RightImageObj").transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.1f, vibrato:1, elasticity:0).OnComplete(() => {
			m_PageObj[m_PageNo].SetActive(false);
			// No bounds check here; the right button is visible only below the last page.
			m_PageNo ++;
			DispPage();
			m_OnButton = false;
		});

	}

	protected virtual void SetObjectState() {
	}

	//イベント情報を保存する
	void SaveEventInfo() {

		if (!m_OnEvent) { return; }
		if (m_SaveEventPageNo == 0) { return; }

		// This runs each time the page is displayed, so moving back and forth past it calls
		// SaveEventInfoProc again.
		if (m_SaveEventPageNo == (m_PageNo + 1)) {
			ApplicationController.SaveEventInfoProc(m_EventNo);
		}
	}

	//左ボタン
	void OnLeftButton() {
		if (m_OnButton) { return; }
		m_OnButton = true;
		GameObject.FindWithTag(StringLiteral.AudioMixerControllerTag.ToString()).SendMessage("PlaySystemButtonTapSound");

		//ボタンが縮小しながら戻ったらページ移動
		m_LeftButtonObj.transform.Find("LeftImageObj").transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.1f, vibrato:1, elasticity:0).OnComplete(() => {
			m_PageObj[m_PageNo].SetActive(false);
			// No check for going below zero; the left button is hidden on the first page.
			m_PageNo --;
			DispPage();
			m_OnButton = false;
		});
	}

	//答えボタン
	void OnAnserButton() {

		if (m_OnButton) { return; }
		m_OnButton = true;
		GameObject.FindWithTag(StringLiteral.AudioMixerControllerTag.ToString()).SendMessage("PlaySystemButtonTapSound");

		m_AnswerButtonObj.transform.Find("AnswerImageObj").transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.1f, vibrato:1, elasticity:0).OnComplete(() => {
			// Debug builds go straight to DispAnswerBoard, and other builds send
			// DispWatchAdsAnswerBoard.
			if(Debug.isDebugBuild) {
				GameObject.FindWithTag(StringLiteral.UIControllerTag.ToString()).SendMessage("DispAnswerBoard");
			} else {
				GameObject.FindWithTag(StringLiteral.UIControllerTag.ToString()).SendMessage("DispWatchAdsAnswerBoard");
			}
			m_OnButton = false;
		});
	}

	//閉じるボタン
	void OnCloseButton() {

		// Unlike the other buttons, close neither checks nor sets m_OnButton.
		GameObject.FindWithTag(StringLiteral.AudioMixerControllerTag.ToString()).SendMessage("PlaySystemButtonTapSound");
		// The parent's CloseProc sends SetRestoreGameObject back to this object before destroying
		// the board.
		m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.1f, vibrato:1, elasticity:0).OnComplete(() => {
			//親にイベント通知(HintBoardのCloseProc)
			this.transform.parent.SendMessage("CloseProc");
		});
	}

	//ヒント状態を元に戻す
	void SetRestoreGameObject() {

		//引き出し状態を戻す
		SetRestoreHikidashi();

		//開き状態を戻す
		SetRestoreHiraki();

		//一時変更したその他の状態を戻す
		RestoreGameObject();
	}

	//引き出し状態を戻す
	void SetRestoreHikidashi() {
		// Each set flag sends RestoreStateHikidashi to every object carrying the matching tag, one
		// to four; zero matches sends nothing.
		if (m_OnChangeHikidashiState1) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hikidashi1.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHikidashi");
			}
		}
		if (m_OnChangeHikidashiState2) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hikidashi2.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHikidashi");
			}
		}
		if (m_OnChangeHikidashiState3) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hikidashi3.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHikidashi");
			}
		}
		if (m_OnChangeHikidashiState4) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hikidashi4.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHikidashi");
			}
		}
	}

	//開き状態を戻す
	void SetRestoreHiraki() {
		// Same pattern as the drawers, for tags Hiraki1 to Hiraki5 with RestoreStateHiraki.
		if (m_OnChangeHirakiState1) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hiraki1.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHiraki");
			}
		}
		if (m_OnChangeHirakiState2) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hiraki2.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHiraki");
			}
		}
		if (m_OnChangeHirakiState3) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hiraki3.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHiraki");
			}
		}
		if (m_OnChangeHirakiState4) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hiraki4.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHiraki");
			}
		}
		if (m_OnChangeHirakiState5) {
			GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(StringLiteral.Hiraki5.ToString());
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].SendMessage("RestoreStateHiraki");
			}
		}
	}

	//一時変更したその他の状態を戻す
	protected virtual void RestoreGameObject() {
	}

	//ヒントアイテムBG表示制御
	void SetDispItemBG(bool _active) {
		// Toggles the HintItemBG child found in Start.
		m_HintItemBGObj.SetActive(_active);
	}
}
