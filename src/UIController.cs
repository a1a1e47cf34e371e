/*
 * Drives the screen flow of the game UI. It switches the title, in-game and clear panels on and
 * off, resets the main camera and repositions some UI according to the aspect flags on
 * ApplicationController, and instantiates board prefabs under two canvases. None of its methods is
 * public. DispGameScene reaches DispGamePlay by SendMessage to the object tagged UIController, and
 * the rest talk to other objects the same way, by tag and method name, so a renamed method or tag
 * fails only at run time. The clear sequence is ordered: DispGameClear starts FlashImage, whose
 * tween completion runs DispGameClearUI and then FadeOut, which reuses the flash image that
 * FlashImage stored.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// UI処理管理クラス
/// </summary>
public class UIController : MonoBehaviour
{
	/// <summary>
	/// Scene references assigned in the inspector. The title, game and clear roots are toggled as
	/// whole screens, and InitUI moves the button and banner objects listed further down.
	/// </summary>
	[SerializeField] GameObject m_TitleUIObj = null;
	[SerializeField] GameObject m_GameObj = null;
	[SerializeField] GameObject m_ClearObj = null;
	/// <summary>
	/// m_GameButtonGroupObj is toggled by the zoom-board methods, and m_MenuButtonGroupObj by the
	/// menu-button methods and DispGamePlay.
	/// </summary>
	[SerializeField] GameObject m_GameButtonGroupObj = null;
	[SerializeField] GameObject m_MenuButtonGroupObj = null;
	[SerializeField] GameObject m_PanelWallCanvasObj = null;
	[SerializeField] GameObject m_LockImageObj = null;
	/// <summary>
	/// Parent for the menu, settings, ad, confirmation, hint, answer and error boards; the three
	/// zoom boards go under itemCanvasParent instead.
	/// </summary>
	[SerializeField] RectTransform canvasParent = null;
	[SerializeField] RectTransform itemCanvasParent = null;
	/// <summary>
	/// These prefabs are instantiated afresh on each Disp…Board call; only the hint, answer and
	/// zoom boards look for an existing instance first.
	/// </summary>
	[SerializeField] GameObject m_MenuBoardPrefab = null;
	[SerializeField] GameObject m_HowToPlayBoardPrefab = null;
	[SerializeField] GameObject m_LanguageBoardPrefab = null;
	[SerializeField] GameObject m_SoundBoardPrefab = null;
	[SerializeField] GameObject m_ZoomItemBoardPrefab = null;
	[SerializeField] GameObject m_ZoomMemoBoardPrefab = null;
	[SerializeField] GameObject m_ZoomBookBoardPrefab = null;
	[SerializeField] GameObject m_WatchAdsBoardPrefab = null;
	[SerializeField] GameObject m_WatchAdsAnswerBoardPrefab = null;
	[SerializeField] GameObject m_NewGameKakuninBoardPrefab = null;
	[SerializeField] GameObject m_HintBoardPrefab = null;
	[SerializeField] GameObject m_AnswerBoardPrefab = null;
	[SerializeField] GameObject m_ErrorAdsBoardPrefab = null;
	[SerializeField] GameObject m_TitleObj = null;
	[SerializeField] GameObject m_TitleButtonObj = null;
	[SerializeField] GameObject m_TitleMenuButtonObj = null;
	[SerializeField] GameObject m_MyAdsBannerButtonObj = null;
	[SerializeField] GameObject m_TitleBrarodexBannerButtonObj = null;
	[SerializeField] GameObject m_MenuObj = null;
	[SerializeField] GameObject m_MoveButtonObj = null;
    [SerializeField] GameObject m_ItemObj = null;
    [SerializeField] GameObject m_ClearMyAdsBannerButtonObj = null;
    [SerializeField] GameObject m_ClearButtonObj = null;
    [SerializeField] GameObject m_BrarodexBannerButtonObj = null;
    [SerializeField] GameObject m_MenuButtonObj = null;
    [SerializeField] GameObject m_MusicButtonObj = null;
    [SerializeField] GameObject m_HintButtonObj = null;

    GameObject m_DebugObj = null;
	GameObject m_TitleGameObj = null;
    /// <summary>
    /// Set by FlashImage and read again by FadeOut, so FadeOut must run only after FlashImage has
    /// found the image.
    /// </summary>
    GameObject flashImageObj = null;

    //--------------------------------------------
    /// <summary>
    /// イベント関数：起動処理
    /// </summary>
    //--------------------------------------------
    void Awake()
	{
	}
    //--------------------------------------------
    /// <summary>
    /// アスペクト比ごとのUIの微調整
    /// </summary>
    //--------------------------------------------
    void InitUI()
    {
        // Only the first matching flag applies. onAspect34 shifts three game buttons sideways, and
        // onAspect919 moves title, menu, lock, item and clear elements vertically. With neither
        // flag set, the prefab layout is left as it is.
        if(ApplicationController.onAspect34){
            m_MenuButtonObj.transform.localPosition = new Vector3(-310f,0f,0f);
            m_MusicButtonObj.transform.localPosition = new Vector3(-210f,0f,0f);
            m_HintButtonObj.transform.localPosition = new Vector3(310f,0f,0f);
        }else if(ApplicationController.onAspect919){
            m_TitleObj.transform.localPosition = new Vector3(22f,172f,0f);
            m_TitleButtonObj.transform.localPosition = new Vector3(0f,-250f,0f);
            m_TitleMenuButtonObj.transform.localPosition = new Vector3(0f,-350f,0f);
            m_MyAdsBannerButtonObj.transform.localPosition = new Vector3(0f,470f,0f);
            m_TitleBrarodexBannerButtonObj.transform.localPosition = new Vector3(0f,-500f,0f);
            m_MenuObj.transform.localPosition = new Vector3(0f,468f,0f);
            m_LockImageObj.transform.localPosition = new Vector3(0f,468f,0f);
            m_MoveButtonObj.transform.localPosition = new Vector3(0f,-320f,0f);
            m_ItemObj.transform.localPosition = new Vector3(0f,-428f,0f);
            m_ClearMyAdsBannerButtonObj.transform.localPosition = new Vector3(0f,470f,0f);
            m_ClearButtonObj.transform.localPosition = new Vector3(0f,-340f,0f);
            m_BrarodexBannerButtonObj.transform.localPosition = new Vector3(0f,-500f,0f);
        }
    }

    //--------------------------------------------
    /// <summary>
    /// タイトル画面処理
    /// </summary>
    //--------------------------------------------
    void DispTitle()
	{
		// 未使用アセット・参照が残っているリソースを手動で削除
		Resources.UnloadUnusedAssets ();

		SetTitle ();	// 画面リセット

		// 画面外表示
		GameObject.FindWithTag ("PanelWall").SendMessage ("ClearScreen");

		// カメラを初期状態に戻す
		GameObject cameraObj = Camera.main.gameObject;
		// Fixed title pose for the main camera; DispGameClearUI moves the same camera elsewhere,
		// so this restores the title view after a clear.
		cameraObj.transform.localPosition = new Vector3 (-7.82f, 1.45f, 1.09f);
		cameraObj.transform.localRotation = Quaternion.Euler (new Vector3 (0.0f, 204.0f, 0.0f));
		// 各アスペクト比に合わせてカメラのfieldOfView修正
		if(ApplicationController.onAspect12){
			// The checks run in order, so onAspect12 wins if more than one flag is set. For
			// example, with onAspect919 alone the camera gets 99.7, and with no flag it gets 90.
			// DispGameClearUI repeats the same table.
			cameraObj.GetComponent<Camera>().fieldOfView = 96.5f;
		}else if(ApplicationController.onAspect919){
			cameraObj.GetComponent<Camera>().fieldOfView = 99.7f;
		}else{
			cameraObj.GetComponent<Camera>().fieldOfView = 90.0f;
		}

		// Records the title as the current screen for other code reading nowScreenNo.
		ApplicationController.nowScreenNo = 0;

        // UIを表示状態にする
        m_TitleUIObj.SetActive(true);
		// Only the title root stays active; the game and clear roots are hidden whichever screen
		// was showing before.
		m_GameObj.SetActive (false);
		m_ClearObj.SetActive (false);

		// 音を止める
		GameObject[] obj = GameObject.FindGameObjectsWithTag("GameController");
		// FindGameObjectsWithTag returns only active objects, so inactive GameController objects
		// are not sent StopMusic; every active one is.
		for( int i = 0 ; i < obj.Length ; i++ ){
			obj[i].SendMessage("StopMusic");
		}
	}
	//--------------------------------------------
	/// <summary>
	/// タイトルリセット
	/// </summary>
	//--------------------------------------------
	void SetTitle()
	{
    }
    //------------------------------------------
    /// <summary>
    /// ゲームスタート処理
    /// </summary>
    /// <remarks>
    /// ニューゲームボタンを押した時
    /// </remarks>
    //------------------------------------------
    void StartNewGame()
	{
        // Set before DispGameScene so that handlers of the later SetRoom, InitItemProc and
        // GameStart messages see the chosen mode; StartLoadGame sets it false on the same path.
        ApplicationController.onNewGame = true;
        DispGameScene ();
    }
	//------------------------------------------
	/// <summary>
	/// ゲーム画面を表示する
	/// </summary>
	//------------------------------------------
	void DispGameScene()
	{
		// Goes through SendMessage to whichever object carries the UIController tag, which may be
		// this one, rather than calling DispGamePlay directly.
		GameObject.FindWithTag ("UIController").SendMessage("DispGamePlay");
	}
    //------------------------------------------
    /// <summary>
    /// ゲームスタート処理
    /// </summary>
    /// <remarks>
    /// コンティニューボタンを押した時
    /// </remarks>
    //------------------------------------------
    void StartLoadGame()
	{
        ApplicationController.onNewGame = false;
        DispGameScene ();
    }
    //------------------------------------------
    /// <summary>
    /// ゲームプレイ開始処理
    /// </summary>
    //------------------------------------------
    void DispGamePlay()
	{
		// Removes the title-scene object if one is held; Unity destroys it at the end of the
		// frame.
		if(m_TitleGameObj != null){
			Destroy(m_TitleGameObj) ;
		}
		// ゲーム画面を作る
		GameObject.FindWithTag("RoomController").SendMessage("SetRoom");

		// SetRoom has already run by this point, so the room exists before the game UI becomes
		// visible.
		m_TitleUIObj.SetActive (false);
		m_GameObj.SetActive (true);
		m_ClearObj.SetActive (false);
        DispMenuButton();
		// The lock image starts hidden; UnitShikakeButtonOshi3.MoveEnd turns it on again through
		// DispLockImage.
		m_LockImageObj.SetActive (false);
        // SendMessage runs synchronously, so item setup has finished before the GameStart handler
        // is called.
        GameObject.FindWithTag("ItemController").SendMessage("InitItemProc");
        GameObject.FindWithTag("GameController").SendMessage("GameStart");
    }
    //--------------------------------------------
    /// <summary>
    ///	ゲームクリア表示処理
    /// </summary>
    //--------------------------------------------
    void DispGameClear()
    {
		//脱出履歴のイベント更新
		ApplicationController.SaveEventInfoProc (0);

		// Hides the title and game UI at once; the clear UI is shown only later, when the flash
		// tween has reached full white.
		m_TitleUIObj.SetActive (false);
		m_GameObj.SetActive (false);

		GameObject.FindWithTag ("PanelWall").SendMessage ("ClearScreen");

        // Started by name, so StopCoroutine("FlashImage") can cancel it. The whole sequence is a 1
        // s wait, a 2.5 s fade to white, the clear UI, a 1 s hold and a 1.5 s fade back, about 6 s
        // in all.
        StartCoroutine("FlashImage");
	}
    /// <summary>
    /// Finds EscapeFlashImage by name under the object tagged FadeObj, activates it fully
    /// transparent and tweens its colour to opaque white. The completion callback swaps in the
    /// clear UI while the screen is white and then starts FadeOut.
    /// </summary>
    IEnumerator FlashImage()
    {
        yield return new WaitForSeconds(1f);
        //フラッシュ開始
        flashImageObj = GameObject.FindWithTag("FadeObj").transform.Find("EscapeFlashImage").gameObject;
        flashImageObj.SetActive(true);
        UnityEngine.UI.Image image = flashImageObj.GetComponent<UnityEngine.UI.Image>();
        //透明色
        image.color = new Color32(255, 255, 255, 0);
        //白色への色変更開始
        DOTween.To(() => image.color, color => image.color = color, new Color32(255, 255, 255, 255), 2.5f)
                //変更終了時の処理
                .OnComplete(() => {DispGameClearUI();StartCoroutine(FadeOut());});
    }
    /// <summary>
    /// Holds the white for 1 s, then fades alpha back to 0 over 1.5 s and deactivates the image so
    /// it stops drawing over the clear screen.
    /// </summary>
    IEnumerator FadeOut()
    {
        yield return new WaitForSeconds(1.0f);
        UnityEngine.UI.Image image = flashImageObj.GetComponent<UnityEngine.UI.Image>();
        DOTween.To(() => image.color, color => image.color = color , new Color32(255, 255, 255, 0), 1.5f)
                   //変更終了時の処理
                   .OnComplete(() => { flashImageObj.SetActive(false); });
    }
    /// <summary>
    /// Shows the clear root and fits its images to the aspect flag. It then moves the camera to the
    /// clear pose and asks RoomController for the clear backdrop through SetClear.
    /// </summary>
    void DispGameClearUI()
    {
        m_TitleUIObj.SetActive(false);
        m_GameObj.SetActive(false);
        m_ClearObj.SetActive(true);

        // CongratsImage is resized only for onAspect34 and onAspect919; otherwise it keeps the
        // prefab layout.
        if (ApplicationController.onAspect34)
        {
            RectTransform rect = m_ClearObj.transform.Find("CongratsImage").GetComponent<RectTransform>();
            rect.transform.localPosition = new Vector3(0f, 200f, 0f);
            rect.sizeDelta = new Vector2(800, 800);
        }else if(ApplicationController.onAspect919)
        {
            RectTransform rect = m_ClearObj.transform.Find("CongratsImage").GetComponent<RectTransform>();
            rect.transform.localPosition = new Vector3(-5f, 259f, 0f);
            rect.sizeDelta = new Vector2(680, 680);

        }


        RectTransform clearRect = m_ClearObj.transform.Find("ClearImage").GetComponent<RectTransform>();
        RectTransform clearToprect = m_ClearObj.transform.Find("ClearTopImage").GetComponent<RectTransform>();
        RectTransform clearBottomrect = m_ClearObj.transform.Find("ClearBottomImage").GetComponent<RectTransform>();

        // Under onAspect34, the top and bottom images are hidden and ClearImage is enlarged to
        // 914×1140. Under onAspect919 and the default case, all three images are placed, with
        // bands 200 and 150 high respectively.
        if (ApplicationController.onAspect34)
        {
            clearRect.transform.localPosition = new Vector3(1.2f, -1.4f, 0f);
            clearRect.sizeDelta = new Vector2(914, 1140);
            clearToprect.gameObject.SetActive(false);
            clearBottomrect.gameObject.SetActive(false);
        }else if(ApplicationController.onAspect919)
        {
            clearRect.transform.localPosition = new Vector3(-11f, -15.641f, 0f);
            clearRect.sizeDelta = new Vector2(698, 873);
            clearToprect.transform.localPosition = new Vector3(0f,615f,0f);
            clearToprect.sizeDelta = new Vector2(820, 200);
            clearBottomrect.transform.localPosition = new Vector3(0f, -646f, 0f);
            clearBottomrect.sizeDelta = new Vector2(820, 200);
        }else{
            clearRect.transform.localPosition = new Vector3(0f, -27f, 0f);
            clearRect.sizeDelta = new Vector2(640, 800);
            clearToprect.transform.localPosition = new Vector3(0f, 544f, 0f);
            clearToprect.sizeDelta = new Vector2(820, 150);
            clearBottomrect.transform.localPosition = new Vector3(0f, -543f, 0f);
            clearBottomrect.sizeDelta = new Vector2(820, 150);
        }


        // カメラをキレイにみれるところまで持っていく
        GameObject cameraObj = Camera.main.gameObject;
        // Clear-screen camera pose; the fieldOfView table below matches the one in DispTitle.
        cameraObj.transform.localPosition = new Vector3(-0.64f, 1.5f, 0.72f);
        cameraObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 127, 0));
        if (ApplicationController.onAspect12)
        {
            cameraObj.GetComponent<Camera>().fieldOfView = 96.5f;
        }
        else if (ApplicationController.onAspect919)
        {
            cameraObj.GetComponent<Camera>().fieldOfView = 99.7f;
        }
        else
        {
            cameraObj.GetComponent<Camera>().fieldOfView = 90.0f;
        }
        
        SetClear();
    }
    //--------------------------------------------
    /// <summary>
    ///	ゲームクリア背景設定処理
    /// </summary>
    //--------------------------------------------
    void SetClear()
	{
		// Delegates the clear background to the object tagged RoomController.
		GameObject.FindWithTag ("RoomController").SendMessage("SetClearObject");
	}
	//--------------------------------------------
	/// <summary>
	///	ゲームプレイUI非表示処理
	/// </summary>
	//--------------------------------------------
	void UnDispGamePlay()
	{
		// Hides only the game UI; unlike DispHintUI, it leaves the PanelWall screen as it is.
		m_GameObj.SetActive (false);
	}
	//--------------------------------------------
	/// <summary>
	///	ヒントUI表示処理
	/// </summary>
	//--------------------------------------------
	void DispHintUI()
	{
		// Hides the game UI and sends UnDispScreen to PanelWall; UnDispHintUI reverses both steps,
		// so the two are used as a pair.
		m_GameObj.SetActive (false);

		GameObject.FindWithTag ("PanelWall").SendMessage ("UnDispScreen");
	}
	//--------------------------------------------
	/// <summary>
	/// ヒントUI非表示処理
	/// </summary>
	//--------------------------------------------
	void UnDispHintUI()
	{
		m_GameObj.SetActive (true);

		GameObject.FindWithTag ("PanelWall").SendMessage ("DispScreen");
	}
	//--------------------------------------------
	/// <summary>
	/// メニューボタン表示処理
	/// </summary>
	//--------------------------------------------
	void DispMenuButton()
	{
        m_MenuButtonGroupObj.SetActive(true);
    }
	//--------------------------------------------
	/// <summary>
	/// メニューボタン非表示処理
	/// </summary>
	//--------------------------------------------
	void UnDispMenuButton()
	{
		m_MenuButtonGroupObj.SetActive (false);
	}
	//--------------------------------------------
	/// <summary>
	/// ズームボード用メニューボタン表示処理
	/// </summary>
	//--------------------------------------------
	void DispMenuButtonForZoomBoard()
	{
		// Counterpart of UnDispMenuButtonForZoomBoard. It restores the game buttons and the
		// UnitShikake objects, and also reactivates the menu group if it was hidden while the
		// board was open.
		m_GameButtonGroupObj.SetActive (true);

		// Looks only at grandchildren of the panel-wall canvas, that is, the direct children of
		// each unit; objects tagged UnitShikake at any other depth are not touched.
		foreach (Transform child in m_PanelWallCanvasObj.gameObject.transform) {
			GameObject unitObj = child.gameObject;
			foreach( Transform child2 in unitObj.gameObject.transform ){
				if (child2.tag == "UnitShikake") {
					child2.gameObject.SetActive (true);
				}
			}
		}

		if (!m_MenuButtonGroupObj.activeSelf) {
			m_MenuButtonGroupObj.SetActive (true);
		}
	}
	//--------------------------------------------
	/// <summary>
	/// ズームボード用メニューボタン非表示処理
	/// </summary>
	//--------------------------------------------
	void UnDispMenuButtonForZoomBoard()
	{
		// Hides the game buttons and the UnitShikake objects while a zoom board is open, and
		// leaves the menu button group as it is.
		m_GameButtonGroupObj.SetActive (false);

		foreach (Transform child in m_PanelWallCanvasObj.gameObject.transform) {
			GameObject unitObj = child.gameObject;
			foreach( Transform child2 in unitObj.gameObject.transform ){
				if (child2.tag == "UnitShikake") {
					child2.gameObject.SetActive (false);
				}
			}
		}
	}
	//--------------------------------------------
	/// <summary>
	/// ロック画像表示処理
	/// </summary>
	/// <param name="_onDisp">表示状態</param>
	//--------------------------------------------
	void DispLockImage(bool _onDisp)
	{
		// With false, the image is hidden and no message is sent; with true, it is shown and then
		// sent LockKey.
		m_LockImageObj.SetActive (_onDisp);

		if (_onDisp) {
			m_LockImageObj.SendMessage ("LockKey");
		}
	}
	//--------------------------------------------
	/// <summary>
	/// ロック解除処理
	/// </summary>
	/// <remarks>
	/// ロック表示を非表示にする
	/// </remarks>
	//--------------------------------------------
	void UnlockLockImage()
	{
		// Makes sure the lock image is visible for the unlock before UnlockKey is sent, even if
		// DispLockImage(false) had hidden it.
		if (!m_LockImageObj.activeSelf) {
			m_LockImageObj.SetActive (true);
		}
		m_LockImageObj.SendMessage ("UnlockKey");
	}
	//--------------------------------------------
	/// <summary>
	/// メニューボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispMenuBoard()
	{
		// Each call makes a new board. SetParent with worldPositionStays false keeps the prefab's
		// local layout under canvasParent, and the zero local position centres the board on its
		// parent.
		GameObject obj = Instantiate(m_MenuBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// 遊び方ボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispHowToPlayBoard()
	{
		GameObject obj = Instantiate(m_HowToPlayBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// 言語設定ボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispLanguageBoard()
	{
		GameObject obj = Instantiate(m_LanguageBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
    //--------------------------------------------
    /// <summary>
    /// サウンドボード表示処理
    /// </summary>
    //--------------------------------------------
    void DispSoundBoard()
	{
		GameObject obj = Instantiate(m_SoundBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// アイテムボード表示処理
	/// </summary>
	/// <param name="_info">情報</param>
	//--------------------------------------------
	void DispZoomItemBoard(ZoomItemInfo _info)
	{
		// Keeps one zoom board at a time by destroying any object tagged ZoomItemBoard first.
		// Destroy is deferred to the end of the frame, so the old and new boards coexist until
		// then.
		CheckDeleteZoomBoard ();	// 重複しいていたら消す
		GameObject obj = Instantiate(m_ZoomItemBoardPrefab);
		// Zoom boards go under itemCanvasParent, not canvasParent.
		obj.transform.SetParent(itemCanvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
		// The board receives _info through its DispItem handler after it has been parented and
		// positioned.
		obj.SendMessage ("DispItem", _info);
	}
	//--------------------------------------------
	/// <summary>
	/// ズームボード重複確認
	/// </summary>
	//--------------------------------------------
	void CheckDeleteZoomBoard()
	{
		// FindWithTag returns at most one object, so if two tagged boards exist, only one is
		// removed per call.
		GameObject obj = GameObject.FindWithTag ("ZoomItemBoard");
		if (obj != null) {
			Destroy (obj);
		}
	}
	//--------------------------------------------
	/// <summary>
	/// メモボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispZoomMemoBoard()
	{
		CheckDeleteZoomBoard ();	// 重複しいていたら消す
		GameObject obj = Instantiate(m_ZoomMemoBoardPrefab);
		obj.transform.SetParent(itemCanvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// 本ボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispZoomBookBoard()
	{
		CheckDeleteZoomBoard ();	// 重複しいていたら消す
		GameObject obj = Instantiate(m_ZoomBookBoardPrefab);
		obj.transform.SetParent(itemCanvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// 広告視聴ボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispWatchAdsBoard()
	{
		// No existing-instance check here, so repeated calls stack several ad boards.
		GameObject obj = Instantiate(m_WatchAdsBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// 広告視聴答えボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispWatchAdsAnswerBoard()
	{
		GameObject obj = Instantiate(m_WatchAdsAnswerBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
    //--------------------------------------------
    /// <summary>
	/// 新規ゲーム確認ボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispNewGameKakuninBoard()
	{
		GameObject obj = Instantiate(m_NewGameKakuninBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// ヒントボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispHintBoard()
	{
		// Does nothing when a hint board already exists, so repeated taps never stack hint boards.
		GameObject obj = GameObject.FindWithTag ("HintBoard");
		if (obj != null) {
			return;
		}
		else {
			obj = Instantiate(m_HintBoardPrefab);
			obj.transform.SetParent(canvasParent, false);
			obj.transform.localPosition = new Vector3 (0, 0, 0);
		}
	}
	//--------------------------------------------
	/// <summary>
	/// 答えボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispAnswerBoard()
	{
		// The answer board is unique as well. An open hint board is asked to close through
		// CloseProc before the answer board is created.
		GameObject obj = GameObject.FindWithTag ("AnswerBoard");
		if (obj != null) {
			return;
		}

		obj = GameObject.FindWithTag ("HintBoard");
		if (obj != null) {
			obj.SendMessage ("CloseProc");
		}

		obj = Instantiate(m_AnswerBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
	//--------------------------------------------
	/// <summary>
	/// エラーボード表示処理
	/// </summary>
	//--------------------------------------------
	void DispErrorAdsBoard()
	{
		GameObject obj = Instantiate(m_ErrorAdsBoardPrefab);
		obj.transform.SetParent(canvasParent, false);
		obj.transform.localPosition = new Vector3 (0, 0, 0);
	}
    //--------------------------------------------
    /// <summary>
    /// デバッグ用処理：タイトル
    /// </summary>
    //--------------------------------------------
    void DispDebugTitle()
	{
		// 未使用アセット・参照が残っているリソースを手動で削除
		Resources.UnloadUnusedAssets ();

        SetDebugTitle ();	// 画面リセット
	}
	//--------------------------------------------
	/// <summary>
	/// デバッグ用処理：タイトルリセット
	/// </summary>
	//--------------------------------------------
	void SetDebugTitle()
	{
		// Runs the full title reset first, then hides the debug object and the four title buttons
		// and banners; DispDelayTitleUI restores them after 5 s.
		DispTitle();
		// デバッグボタン非表示
		GameObject.FindWithTag("ApplicationController").SendMessage("SetActiveDebugObj",false);

		// UIを表示状態にする
		m_TitleUIObj.SetActive(true);
		// Children are found by name under m_TitleUIObj; if one is renamed in the scene, Find
		// returns null and this line throws.
		m_TitleUIObj.transform.Find ("TitleButtonObj").gameObject.SetActive (false);
		m_TitleUIObj.transform.Find ("TitleMenuButtonObj").gameObject.SetActive (false);
		m_TitleUIObj.transform.Find ("MyAdsBannerButton").gameObject.SetActive (false);
		m_TitleUIObj.transform.Find ("BrarodexBannerButton").gameObject.SetActive (false);

		StartCoroutine (DispDelayTitleUI ());
	}
	//--------------------------------------------
	/// <summary>
	/// デバッグ用処理：タイトル表示遅延処理
	/// </summary>
	//--------------------------------------------
	IEnumerator DispDelayTitleUI()
	{
		// Waits 5 s before the title buttons, banners and debug object return. A second call
		// within that time starts another coroutine, and each one re-shows them when its own wait
		// ends.
		yield return new WaitForSeconds (5f);

		m_TitleUIObj.transform.Find ("TitleButtonObj").gameObject.SetActive (true);
		m_TitleUIObj.transform.Find ("TitleMenuButtonObj").gameObject.SetActive (true);
		m_TitleUIObj.transform.Find ("MyAdsBannerButton").gameObject.SetActive (true);
		m_TitleUIObj.transform.Find ("BrarodexBannerButton").gameObject.SetActive (true);

		// デバッグボタン表示
		GameObject.FindWithTag("ApplicationController").gameObject.SendMessage("SetActiveDebugObj",true);
	}
	//--------------------------------------------
	/// <summary>
	/// デバッグ用処理：共有ボタン
	/// </summary>
	//--------------------------------------------
	void DispDebugShare(){
		SetDebugTitle ();	//UIを非表示にする
	}
	//--------------------------------------------
	/// <summary>
	/// デバッグ用処理：スクリーンショット
	/// </summary>
	//--------------------------------------------
	void DispDebugScreenShot(){
		// デバッグボタン非表示
		GameObject.FindWithTag("ApplicationController").SendMessage("SetActiveDebugObj",false);
		// Only the debug object is hidden here, for 5 s; the rest of the UI stays as it is.
		StartCoroutine (DispDelayUI ());
	}
	//--------------------------------------------
	/// <summary>
	/// デバッグ用処理：表示遅延処理
	/// </summary>
	//--------------------------------------------
	IEnumerator DispDelayUI()
	{
		yield return new WaitForSeconds (5f);

		// デバッグボタン表示
		GameObject.FindWithTag("ApplicationController").gameObject.SendMessage("SetActiveDebugObj",true);
	}
}
