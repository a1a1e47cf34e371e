/*
 * The title scene, as the host builds it: the objects that ApplicationController.Start reaches,
 * with the tags and Inspector fields the scripts look up. Unity loads these from the scene file;
 * the scene itself is an engine asset and is not in the repository, so the values set here are
 * the plainest working ones.
 */
using EngineHost;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Holds every object the scene builds, so Program can read the mixer, the title UI and the
/// controllers after the frame loop.
/// </summary>
public class TitleScene
{
	public ApplicationController app;
	public UIController ui;
	public PanelWall panelWall;
	public GameplayController gameplay;
	public AudioMixerController audioMixerController;
	public AudioMixer mixer;
	public AdController ad;
	public Camera camera;
	public GameObject titleUI, gameUI, clearUI;
	public GameObject startButton, loadButton, moveButton;
	public GameObject titleJPN, titleENG;
	public RectTransform canvasParent, itemCanvasParent, panelWallCanvasParent;

	/// <summary>
	/// Makes a named object under a parent. With false for worldPositionStays, its local position
	/// stays as created instead of being adjusted to keep its world position.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>
	/// Tagged objects are left at the root; they are the ones found by tag.
	/// </summary>
	static GameObject Tagged(string name, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	/// <summary>Loads the scene with the ApplicationController's lowest accepted save version.</summary>
	public static TitleScene Build(int setVersionNo = 1)
	{
		// Create runs in the callback handed to HostLoop.LoadScene, and it fills the fields of
		// this same instance.
		TitleScene s = new TitleScene();
		HostLoop.LoadScene(() => s.Create(setVersionNo));
		return s;
	}

	void Create(int setVersionNo)
	{
		// The MainCamera tag is the one Camera.main looks for.
		GameObject camObj = Tagged("Main Camera", "MainCamera");
		camera = camObj.AddComponent<Camera>();

		GameObject canvas = new GameObject("Canvas");

		// UI: title, game and clear groups, and the buttons InitUI places for each aspect.
		GameObject uiObj = Tagged("UIController", "UIController");
		titleUI = Child(canvas, "TitleUI");
		titleUI.SetActive(false);	// hidden until UIController.DispTitle shows it
		gameUI = Child(canvas, "GameUI");
		clearUI = Child(canvas, "ClearUI");
		GameObject titleObj = Child(titleUI, "Title");
		titleJPN = Child(titleObj, "TitleJPN");
		titleENG = Child(titleObj, "TitleENG");
		GameObject titleButtons = Child(titleUI, "TitleButton");
		startButton = Child(titleButtons, "StartButton");
		loadButton = Child(titleButtons, "LoadButton");
		moveButton = Child(titleButtons, "MoveButton");
		// TitleButtonObj's fields are public, so they are assigned directly. The remaining
		// references below go to HostLoop.SetField with the field's name as a string.
		TitleButtonObj titleButtonObj = titleButtons.AddComponent<TitleButtonObj>();
		titleButtonObj.m_StartButtonObj = startButton;
		titleButtonObj.m_LoadButtonObj = loadButton;
		titleButtonObj.m_MoveButtonObj = moveButton;
		TitleUIObj titleUIObj = titleUI.AddComponent<TitleUIObj>();
		HostLoop.SetField(titleUIObj, "m_TitleJPNObj", titleJPN);
		HostLoop.SetField(titleUIObj, "m_TitleENGObj", titleENG);
		HostLoop.SetField(titleUIObj, "m_StartButtonTextJPNObj", Child(startButton, "TextJPN"));
		HostLoop.SetField(titleUIObj, "m_StartButtonTextENGObj", Child(startButton, "TextENG"));
		HostLoop.SetField(titleUIObj, "m_LoadButtonTextJPNObj", Child(loadButton, "TextJPN"));
		HostLoop.SetField(titleUIObj, "m_LoadButtonTextENGObj", Child(loadButton, "TextENG"));

		canvasParent = (RectTransform)Child(canvas, "CanvasParent").transform;
		itemCanvasParent = (RectTransform)Child(canvas, "ItemCanvasParent").transform;
		ui = uiObj.AddComponent<UIController>();
		HostLoop.SetField(ui, "m_TitleUIObj", titleUI);
		HostLoop.SetField(ui, "m_GameObj", gameUI);
		HostLoop.SetField(ui, "m_ClearObj", clearUI);
		HostLoop.SetField(ui, "m_TitleObj", titleObj);
		HostLoop.SetField(ui, "m_TitleButtonObj", titleButtons);
		HostLoop.SetField(ui, "canvasParent", canvasParent);
		HostLoop.SetField(ui, "itemCanvasParent", itemCanvasParent);
		// Each field gets an empty placeholder child named after the field minus its first two
		// characters; for example, m_MenuObj becomes MenuObj.
		foreach (string field in new[] { "m_GameButtonGroupObj", "m_MenuButtonGroupObj", "m_LockImageObj", "m_TitleMenuButtonObj",
			"m_MyAdsBannerButtonObj", "m_TitleBrarodexBannerButtonObj", "m_MenuObj", "m_MoveButtonObj", "m_ItemObj",
			"m_ClearMyAdsBannerButtonObj", "m_ClearButtonObj", "m_BrarodexBannerButtonObj", "m_MenuButtonObj",
			"m_MusicButtonObj", "m_HintButtonObj" })
			HostLoop.SetField(ui, field, Child(canvas, field.Substring(2)));

		// The wall of screens with its three move buttons.
		GameObject wallCanvas = Child(canvas, "PanelWallCanvas");
		// UIController and PanelWall both get this canvas: the controller holds it, and the wall's
		// parent and move buttons sit inside it.
		HostLoop.SetField(ui, "m_PanelWallCanvasObj", wallCanvas);
		panelWallCanvasParent = (RectTransform)Child(wallCanvas, "PanelWallCanvasParent").transform;
		GameObject wallObj = Tagged("PanelWall", "PanelWall");
		panelWall = wallObj.AddComponent<PanelWall>();
		HostLoop.SetField(panelWall, "m_PanelWallCanvasParent", panelWallCanvasParent);
		HostLoop.SetField(panelWall, "m_LeftButtonObj", Child(wallCanvas, "LeftButton"));
		HostLoop.SetField(panelWall, "m_RightButtonObj", Child(wallCanvas, "RightButton"));
		HostLoop.SetField(panelWall, "m_BackButtonObj", Child(wallCanvas, "BackButton"));

		GameObject gameObj = Tagged("GameController", "GameController");
		gameplay = gameObj.AddComponent<GameplayController>();
		// GameplayController and AudioMixerController each get their own AudioSource on their own
		// object.
		HostLoop.SetField(gameplay, "m_AudioSource", gameObj.AddComponent<AudioSource>());

		GameObject audioObj = Tagged("AudioMixerController", "AudioMixerController");
		audioMixerController = audioObj.AddComponent<AudioMixerController>();
		// The mixer is kept in a field so Program can read MusicVolume and EffectVolume from it
		// after the loop.
		mixer = new AudioMixer { name = "MasterMixer" };
		HostLoop.SetField(audioMixerController, "m_MasterMixer", mixer);
		HostLoop.SetField(audioMixerController, "m_AudioSource", audioObj.AddComponent<AudioSource>());

		GameObject adObj = Tagged("AdController", "AdController");
		ad = adObj.AddComponent<AdController>();
		// The four ad components sit on the same object as AdController.
		adObj.AddComponent<AdmobBanner>();
		adObj.AddComponent<AdmobInterstitial>();
		adObj.AddComponent<AdmobRewardedVideo>();
		adObj.AddComponent<AdgeneBanner>();

		// The startup controller with its fade and flash overlays and the debug overlay.
		GameObject appObj = Tagged("ApplicationController", "ApplicationController");
		GameObject fadeObj = Child(canvas, "FadeObj");
		GameObject debugObj = Child(canvas, "DebugObj");
		app = appObj.AddComponent<ApplicationController>();
		// The save version given to Build, which defaults to 1, goes into the controller before
		// its Start runs.
		HostLoop.SetField(app, "setVersionNo", setVersionNo);
		HostLoop.SetField(app, "m_FadeImage", Child(fadeObj, "FadeImage").AddComponent<Image>());
		HostLoop.SetField(app, "m_FlashImage", Child(fadeObj, "FlashImage").AddComponent<Image>());
		HostLoop.SetField(app, "m_DebugObj", debugObj);
		HostLoop.SetField(app, "m_DebugFPSText", Child(debugObj, "FPSText").AddComponent<Text>());
		HostLoop.SetField(app, "m_DebugScreenText", Child(debugObj, "ScreenText").AddComponent<Text>());
	}

	/// <summary>What the title shows: Start or Continue.</summary>
	public string TitleButton
	{
		// Returns "none" while titleUI or any of its parents is inactive. Otherwise it checks only
		// startButton's own flag: when that is on, the title shows "Start"; when it is off, the
		// title shows "Continue".
		get { return !titleUI.activeInHierarchy ? "none" : startButton.activeSelf ? "Start" : "Continue"; }
	}
}
