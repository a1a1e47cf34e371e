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

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static GameObject Tagged(string name, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	/// <summary>Loads the scene with the ApplicationController's lowest accepted save version.</summary>
	public static TitleScene Build(int setVersionNo = 1)
	{
		TitleScene s = new TitleScene();
		HostLoop.LoadScene(() => s.Create(setVersionNo));
		return s;
	}

	void Create(int setVersionNo)
	{
		TitleScene s = this;

		GameObject camObj = Tagged("Main Camera", "MainCamera");
		s.camera = camObj.AddComponent<Camera>();

		GameObject canvas = new GameObject("Canvas");

		// UI: title, game and clear groups, and the buttons InitUI places for each aspect.
		GameObject uiObj = Tagged("UIController", "UIController");
		s.titleUI = Child(canvas, "TitleUI");
		s.titleUI.SetActive(false);	// hidden until UIController.DispTitle shows it
		s.gameUI = Child(canvas, "GameUI");
		s.clearUI = Child(canvas, "ClearUI");
		GameObject titleObj = Child(s.titleUI, "Title");
		s.titleJPN = Child(titleObj, "TitleJPN");
		s.titleENG = Child(titleObj, "TitleENG");
		GameObject titleButtons = Child(s.titleUI, "TitleButton");
		s.startButton = Child(titleButtons, "StartButton");
		s.loadButton = Child(titleButtons, "LoadButton");
		s.moveButton = Child(titleButtons, "MoveButton");
		TitleButtonObj titleButtonObj = titleButtons.AddComponent<TitleButtonObj>();
		titleButtonObj.m_StartButtonObj = s.startButton;
		titleButtonObj.m_LoadButtonObj = s.loadButton;
		titleButtonObj.m_MoveButtonObj = s.moveButton;
		TitleUIObj titleUIObj = s.titleUI.AddComponent<TitleUIObj>();
		HostLoop.SetField(titleUIObj, "m_TitleJPNObj", s.titleJPN);
		HostLoop.SetField(titleUIObj, "m_TitleENGObj", s.titleENG);
		HostLoop.SetField(titleUIObj, "m_StartButtonTextJPNObj", Child(s.startButton, "TextJPN"));
		HostLoop.SetField(titleUIObj, "m_StartButtonTextENGObj", Child(s.startButton, "TextENG"));
		HostLoop.SetField(titleUIObj, "m_LoadButtonTextJPNObj", Child(s.loadButton, "TextJPN"));
		HostLoop.SetField(titleUIObj, "m_LoadButtonTextENGObj", Child(s.loadButton, "TextENG"));

		s.canvasParent = (RectTransform)Child(canvas, "CanvasParent").transform;
		s.itemCanvasParent = (RectTransform)Child(canvas, "ItemCanvasParent").transform;
		s.ui = uiObj.AddComponent<UIController>();
		HostLoop.SetField(s.ui, "m_TitleUIObj", s.titleUI);
		HostLoop.SetField(s.ui, "m_GameObj", s.gameUI);
		HostLoop.SetField(s.ui, "m_ClearObj", s.clearUI);
		HostLoop.SetField(s.ui, "m_TitleObj", titleObj);
		HostLoop.SetField(s.ui, "m_TitleButtonObj", titleButtons);
		HostLoop.SetField(s.ui, "canvasParent", s.canvasParent);
		HostLoop.SetField(s.ui, "itemCanvasParent", s.itemCanvasParent);
		foreach (string field in new[] { "m_GameButtonGroupObj", "m_MenuButtonGroupObj", "m_LockImageObj", "m_TitleMenuButtonObj",
			"m_MyAdsBannerButtonObj", "m_TitleBrarodexBannerButtonObj", "m_MenuObj", "m_MoveButtonObj", "m_ItemObj",
			"m_ClearMyAdsBannerButtonObj", "m_ClearButtonObj", "m_BrarodexBannerButtonObj", "m_MenuButtonObj",
			"m_MusicButtonObj", "m_HintButtonObj" })
			HostLoop.SetField(s.ui, field, Child(canvas, field.Substring(2)));

		// The wall of screens with its three move buttons.
		GameObject wallCanvas = Child(canvas, "PanelWallCanvas");
		HostLoop.SetField(s.ui, "m_PanelWallCanvasObj", wallCanvas);
		s.panelWallCanvasParent = (RectTransform)Child(wallCanvas, "PanelWallCanvasParent").transform;
		GameObject wallObj = Tagged("PanelWall", "PanelWall");
		s.panelWall = wallObj.AddComponent<PanelWall>();
		HostLoop.SetField(s.panelWall, "m_PanelWallCanvasParent", s.panelWallCanvasParent);
		HostLoop.SetField(s.panelWall, "m_LeftButtonObj", Child(wallCanvas, "LeftButton"));
		HostLoop.SetField(s.panelWall, "m_RightButtonObj", Child(wallCanvas, "RightButton"));
		HostLoop.SetField(s.panelWall, "m_BackButtonObj", Child(wallCanvas, "BackButton"));

		GameObject gameObj = Tagged("GameController", "GameController");
		s.gameplay = gameObj.AddComponent<GameplayController>();
		HostLoop.SetField(s.gameplay, "m_AudioSource", gameObj.AddComponent<AudioSource>());

		GameObject audioObj = Tagged("AudioMixerController", "AudioMixerController");
		s.audioMixerController = audioObj.AddComponent<AudioMixerController>();
		s.mixer = new AudioMixer { name = "MasterMixer" };
		HostLoop.SetField(s.audioMixerController, "m_MasterMixer", s.mixer);
		HostLoop.SetField(s.audioMixerController, "m_AudioSource", audioObj.AddComponent<AudioSource>());

		GameObject adObj = Tagged("AdController", "AdController");
		s.ad = adObj.AddComponent<AdController>();
		adObj.AddComponent<AdmobBanner>();
		adObj.AddComponent<AdmobInterstitial>();
		adObj.AddComponent<AdmobRewardedVideo>();
		adObj.AddComponent<AdgeneBanner>();

		// The startup controller with its fade and flash overlays and the debug overlay.
		GameObject appObj = Tagged("ApplicationController", "ApplicationController");
		GameObject fadeObj = Child(canvas, "FadeObj");
		GameObject debugObj = Child(canvas, "DebugObj");
		s.app = appObj.AddComponent<ApplicationController>();
		HostLoop.SetField(s.app, "setVersionNo", setVersionNo);
		HostLoop.SetField(s.app, "m_FadeImage", Child(fadeObj, "FadeImage").AddComponent<Image>());
		HostLoop.SetField(s.app, "m_FlashImage", Child(fadeObj, "FlashImage").AddComponent<Image>());
		HostLoop.SetField(s.app, "m_DebugObj", debugObj);
		HostLoop.SetField(s.app, "m_DebugFPSText", Child(debugObj, "FPSText").AddComponent<Text>());
		HostLoop.SetField(s.app, "m_DebugScreenText", Child(debugObj, "ScreenText").AddComponent<Text>());
	}

	/// <summary>What the title shows: Start or Continue.</summary>
	public string TitleButton
	{
		get { return !titleUI.activeInHierarchy ? "none" : startButton.activeSelf ? "Start" : "Continue"; }
	}
}
