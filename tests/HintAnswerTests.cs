/*
 * Hints and answers in the shared room (tests/RoomFixture.cs): UIController's watch-ads,
 * error, hint and answer board prefabs, one screen on the PanelWall, and hint/answer page prefabs
 * registered at Hint/HintN and Answer/AnswerN with the buttons, item background and pages HintBase
 * looks up. The staging pages act on the room objects at their paths.
 */
using System;
using System.Linq;
using EngineHost;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using AC = ApplicationController;
using Object = UnityEngine.Object;

/// <summary>
/// Tests the hint and answer flow in the shared room. It covers the hint button and the ad boards,
/// which hint a board opens, and how HintBase pages set the camera, buttons, drawer and saved
/// flags. It also checks how staging pages move room objects and put them back on close. The
/// constructor loads the room, registers the board prefabs and sets a known camera and music. Page
/// builds a page prefab that an opened board instantiates. Open and Tap drive the UI, and Shown,
/// GameUI, CameraState and Staged read the state each test compares before and after.
/// </summary>
public class HintAnswerTests : GameTest
{
	/// <summary>
	/// A close must restore this camera position and the field of view of 60, which CameraState
	/// reads as "5,6,7 60".
	/// </summary>
	static readonly Vector3 CameraPos = new Vector3(5f, 6f, 7f);
	static readonly string[] Pots = { "shiro", "cha", "kiro", "ao", "aka" };
	/// <summary>
	/// Pot i starts at PotZ[i], so Staged reads "-0.62,-0.31,-0.01,0.30,0.60" before any hint moves
	/// them.
	/// </summary>
	static readonly float[] PotZ = { -0.61571f, -0.31203f, -0.00836f, 0.29531f, 0.59899f };

	readonly Room r;
	readonly TitleScene scene;
	readonly GameObject screen;
	/// <summary>
	/// The hint board picks the first unsolved flag in this list: with flag 10 set it opens Hint12.
	/// The staging test overwrites the first entry with the hint under test.
	/// </summary>
	readonly int[] junban = { 10, 12, 31 };
	readonly HintBoard hintBoard;

	/// <summary>On the hint board prefab: whether the music played when the board was made.</summary>
	class MusicProbe : MonoBehaviour
	{
		public bool playing;
		/// <summary>
		/// Records in Awake whether the GameController's music source was playing when the hint
		/// board was made.
		/// </summary>
		void Awake() { playing = GameObject.FindWithTag("GameController").GetComponent<AudioSource>().isPlaying; }
	}

	public HintAnswerTests()
	{
		scene = (r = Room.Load()).Scene;
		// The game UI is made active to stand for being in the room, so GameUI starts at
		// "TrueTrueTrue".
		scene.gameUI.SetActive(true);	// in the room
		screen = Build.Obj("Screen100", scene.panelWallCanvasParent.gameObject);
		Build.Board<WatchAdsBoard>(scene, "m_WatchAdsBoardPrefab");
		Build.Board<WatchAdsAnswerBoard>(scene, "m_WatchAdsAnswerBoardPrefab");
		Build.Board<ErrorMovieAdBoard>(scene, "m_ErrorAdsBoardPrefab");
		hintBoard = Board<HintBoard>();
		hintBoard.m_HintJunbanNo = junban;
		Board<AnswerBoard>();
		scene.camera.transform.localPosition = CameraPos;
		scene.camera.fieldOfView = 60f;
		// Music plays before each test, so the hint test can show that it stops and comes back.
		scene.gameplay.SendMessage("PlayMusic");
	}

	T Board<T>() where T : HintBoard
	{
		// The prefab is tagged with its type name and set on the UIController as m_<Type>Prefab,
		// for example m_HintBoardPrefab.
		GameObject prefab = HostLoop.NewPrefab("Board/" + typeof(T).Name);
		prefab.tag = typeof(T).Name;
		HostLoop.SetField(scene.ui, "m_" + typeof(T).Name + "Prefab", prefab);
		return prefab.AddComponent<T>();
	}

	/// <summary>A hint or answer page prefab: the four buttons with their images, the item background and Page1..n.</summary>
	static GameObject Page(string path, Type type, int pages, params object[] fields)
	{
		GameObject p = HostLoop.NewPrefab(path);
		foreach (string b in new[] { "Right", "Left", "Answer", "Close" })
		{
			GameObject button = Build.Obj("Hint" + b + "Button", p);
			// The Close button's image sits under CloseImage; the others sit under RightImageObj,
			// LeftImageObj and AnswerImageObj.
			Build.Obj("Image", Build.Obj(b == "Close" ? "CloseImage" : b + "ImageObj", button));
			// The button component is looked up by name, for example "HintRightButton", in
			// HintBase's assembly.
			button.AddComponent(typeof(HintBase).Assembly.GetType("Hint" + b + "Button"));
		}
		Build.Obj("HintItemBG", p);
		for (int i = 1; i <= pages; i++) Build.Obj("Page" + i, p).AddComponent<HintPage>();
		Component c = p.AddComponent(type);
		// One screen number per page, all zero.
		HostLoop.SetField(c, "m_ScreenNo", new int[pages]);
		// The remaining arguments are name and value pairs.
		for (int i = 0; i + 1 < fields.Length; i += 2) HostLoop.SetField(c, (string)fields[i], fields[i + 1]);
		return p;
	}

	/// <summary>The boards on the UI canvas.</summary>
	string Shown() { return string.Join(" ", scene.canvasParent.Cast<Transform>().Select(t => t.name)); }

	static Transform ShownPage() { return Object.FindObjectOfType<HintBase>().transform; }

	/// <summary>Sends the UIController the message that opens a board, and lets the board and its page start.</summary>
	static Transform Open(string message)
	{
		// Two frames: one for the board to be made and one for its page to start.
		GameObject.FindWithTag("UIController").SendMessage(message);
		HostLoop.Step();
		HostLoop.Step();
		return ShownPage();
	}

	/// <summary>Taps a button of the page shown, as its button component passes the tap on, and lets the punch end.</summary>
	static void Tap(string b, bool wait = true)
	{
		ShownPage().Find("Hint" + b + "Button").SendMessage("OnHint" + b + "Button");
		// wait = false lets the next tap land during the punch, which a page ignores.
		if (wait) HostLoop.Run(0.15f);
	}

	/// <summary>The game UI, the screens and the item slot, which a hint or answer hides.</summary>
	string GameUI() { return "" + scene.gameUI.activeSelf + screen.activeSelf + r.ItemSlot.activeSelf; }

	string CameraState() { Vector3 p = scene.camera.transform.localPosition; return p.x + "," + p.y + "," + p.z + " " + scene.camera.fieldOfView; }

	/// <summary>
	/// The room as SetObject left it: the gear turning, shoji open, main and red lights on (as
	/// saved), the slide pictures on the ship, chairs at 90 and pots in the player's order; plus
	/// the lid and stand only hints move, and the scripts of the gear and the pictures.
	/// </summary>
	void BuildRoom()
	{
		// The pots start in index order at their PotZ places.
		for (int i = 0; i < 5; i++) r["Yoshitsu/yo_pot_" + Pots[i]].transform.localPosition = new Vector3(0f, 0f, PotZ[i]);
		for (int i = 1; i <= 4; i++) r["Yoshitsu/yo_counter_isu/yo_counter_isu" + i].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
		Build.Obj("yo_hako_sokoFuta", r["Yoshitsu"]);
		Build.Obj("yo_hintDenkiStand", r["Yoshitsu"]).transform.localRotation = Quaternion.Euler(0f, 30f, 0f);
		for (int i = 1; i <= 20; i++) r["Washitsu/wa_slide_pic/wa_slide_pic" + i].AddComponent<SlidePic>();
		r["KarakuriBeya/ka_haguruma_dai1"].AddComponent<Haguruma>();
		// One frame lets the gear's script start before StartKaiten is sent.
		HostLoop.Step();
		r["KarakuriBeya/ka_haguruma_dai1"].SendMessage("StartKaiten");
		AC.m_OnOpenShoji = AC.m_OnRedSwitch = true;
		r.Rc.SendMessage("SetShoji", true);
		r.Rc.SendMessage("SetShomeiLightByHelp", new SetShomeiLight(true, false, false, true));
		r.Rc.SendMessage("SetSlidePic", Const.Lever.HINT_FUNE);
	}

	/// <summary>What the staging pages change.</summary>
	string Staged()
	{
		Func<string, Transform> t = p => r[p].transform;
		Func<Vector3, string> v = p => p.x.ToString("F2") + "," + p.y.ToString("F2") + "," + p.z.ToString("F2");
		Transform gear = t("KarakuriBeya/ka_haguruma_dai1");
		// When the gear is not turning, its angle is 2·acos(|w|) in degrees: w = 0 reads 180.
		// Min(1, …) keeps acos in its domain when rounding pushes |w| past 1.
		return string.Join(" ", "gear", HostLoop.GetField<bool>(gear.GetComponent<Haguruma>(), "m_OnKaiten") ? "turning" : (Math.Acos(Math.Min(1, Math.Abs(gear.localRotation.w))) * 360 / Math.PI).ToString("F0"),
			"lid", v(t("Yoshitsu/yo_hako_sokoFuta").localPosition), "cushion", v(t("Yoshitsu/yo_sofa_cusion_one").localPosition),
			"stand", t("Yoshitsu/yo_hintDenkiStand").localEulerAngles.y.ToString("F0"), "switch", t("darkLight_shomeiSwitch").gameObject.activeSelf,
			"lights", string.Concat(new[] { "", "_blue", "_yellow", "_red" }.Select(c => t("Yoshitsu/shomei_switch/shomei_switch" + c + "/shomei_switch" + c + "_light").GetComponent<Renderer>().material.GetColor("_EmissionColor").g == 1 ? 1 : 0)),
			"shoji", t("Washitsu/wa_shoji_tobiraR").localPosition.z.ToString("F2"), "lever", t("Washitsu/wa_slide_pic_lever").localPosition.z.ToString("F2"),
			"pic", t("Washitsu/wa_slide_pic/wa_slide_pic1").localEulerAngles.y.ToString("F0"),
			"chairs", string.Join(",", Enumerable.Range(1, 4).Select(i => t("Yoshitsu/yo_counter_isu/yo_counter_isu" + i).localEulerAngles.y.ToString("F0"))),
			"pots", string.Join(",", Pots.Select(p => t("Yoshitsu/yo_pot_" + p).localPosition.z.ToString("F2"))));
	}

	[Fact]
	public void HintButton_WatchAdsBoardPlaysTheVideoAndTheRewardOpensTheHintOfTheFirstUnsolvedFlag()
	{
		hintBoard.gameObject.AddComponent<MusicProbe>();
		// Flag 10 is set, so the first unsolved entry of {10, 12, 31} is 12.
		AC.eventInfo[10] = true;
		Page("Hint/Hint12", typeof(HintBase), 1);

		Build.Fill<HintButton>(Build.Obj("HintButton")).OnHintButton();
		HostLoop.Run(0.3f);
		Assert.Equal("WatchAdsBoard(Clone)", Shown());
		// The ads board is shown while the game UI, the screen and the item slot stay visible.
		Assert.Equal("TrueTrueTrue", GameUI());

		Object.FindObjectOfType<WatchAdsBoard>().OnCheckButton();
		HostLoop.Run(0.3f);
		Assert.Equal("HintBoard(Clone)", Shown());
		Assert.Equal("Hint12(Clone)", ShownPage().name);
		Assert.Equal(12, AC.hintNo);
		Assert.Equal("FalseFalseFalse", GameUI());
		// The music was stopped when the hint board was made, and it plays again afterwards.
		Assert.False(Object.FindObjectOfType<MusicProbe>().playing);
		Assert.True(scene.gameplay.GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData("moving", "")]
	[InlineData("debug build", "HintBoard(Clone)")]
	[InlineData("no video", "ErrorMovieAdBoard(Clone)")]
	public void HintButton_IgnoredWhileMovingAtOnceInADebugBuildAndTheErrorBoardWithNoVideo(string when, string shown)
	{
		// While the move lock holds, the hint button is ignored. A debug build skips the ads board
		// and opens the hint at once. After the LoadAd call, the ads board leads to the error
		// board.
		AC.onMoveLock = when == "moving";
		Debug.isDebugBuild = when == "debug build";
		if (when == "no video") RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), "");
		Page("Hint/Hint10", typeof(HintBase), 1);

		Build.Fill<HintButton>(Build.Obj("HintButton")).OnHintButton();
		HostLoop.Run(0.3f);
		WatchAdsBoard ads = Object.FindObjectOfType<WatchAdsBoard>();
		Assert.Equal(when == "no video", ads != null);
		if (ads != null) ads.OnCheckButton();
		HostLoop.Run(0.3f);
		Assert.Equal(shown, Shown());
	}

	[Theory]
	[InlineData(0, 0, 0)]	// escaped
	[InlineData(76, 3, 95)]	// the balance with its three coins
	[InlineData(76, 2, 10)]
	public void HintBoard_ShowsHint0AfterTheEscapeAndHint95AtTheBalance(int solved, int coins, int hint)
	{
		// Flag 0 opens Hint0. Flag 76 with three coins opens Hint95, and with two it falls back to
		// the list, where 10 is the first unsolved entry.
		AC.eventInfo[solved] = true;
		AC.tenbinCoinCount = coins;
		Page("Hint/Hint" + hint, typeof(HintBase), 1);

		Assert.Equal("Hint" + hint + "(Clone)", Open("DispHintBoard").name);
		Assert.Equal(hint, AC.hintNo);
	}

	[Fact]
	public void HintBase_PagesSetCameraButtonsBackgroundDrawerAndEventAndCloseRestoresAll()
	{
		// A drawer tagged Hikidashi1 with a move distance of 0.5, which page 2 opens and the close
		// shuts.
		Transform drawer = Build.Add<HikidashiController>(Build.Obj("Drawer", null, "Hikidashi1"), "m_MoveDistance", 0.5f).transform;
		// Three pages. Page 2 moves the camera to (1, 2, 3), shows the item background and opens
		// the drawer. Page 3 saves event 20 and shows the Answer button.
		GameObject prefab = Page("Hint/Hint10", typeof(HintBase), 3, "m_OnAnswer", true, "m_OnEvent", true, "m_EventNo", 20, "m_SaveEventPageNo", 3,
			"m_HoseiPageNo", new[] { 2 }, "m_HoseiPos", new[] { new Vector3(1f, 2f, 3f) }, "m_OnChangeHikidashiState1", true);
		HostLoop.SetField(prefab.transform.Find("Page2").GetComponent<HintPage>(), "m_OnDispItemBG", true);
		HostLoop.SetField(prefab.transform.Find("Page2").GetComponent<HintPage>(), "m_OnHikidashi1Open", true);
		Transform page = Open("DispHintBoard");
		Func<string> state = () => string.Join(" ", Enumerable.Range(1, 3).Where(i => page.Find("Page" + i).gameObject.activeSelf).Select(i => "Page" + i)
			.Concat(new[] { "Right", "Left", "Answer", "ItemBG" }.Where(b => page.Find(b == "ItemBG" ? "HintItemBG" : "Hint" + b + "Button").gameObject.activeSelf))
			.Concat(new[] { CameraState(), "drawer " + drawer.localPosition.x, "event " + AC.eventInfo[20] }));

		// Page 1 shows only Right, with the camera at the origin and a field of view of 90.
		Assert.Equal("Page1 Right 0,0,0 90 drawer 0 event False", state());
		Tap("Right", false);
		Tap("Right");	// a second tap during the punch is ignored
		Assert.Equal("Page2 Right Left ItemBG 1,2,3 90 drawer 0.5 event False", state());
		Tap("Right");
		Assert.Equal("Page3 Left Answer 0,0,0 90 drawer 0.5 event True", state());
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[20]);
		Tap("Left");
		// Going back to page 2 keeps the drawer open and the saved event.
		Assert.Equal("Page2 Right Left ItemBG 1,2,3 90 drawer 0.5 event True", state());

		Tap("Close");
		Assert.Equal("", Shown());
		Assert.Equal(0f, drawer.localPosition.x);
		Assert.Equal("5,6,7 60", CameraState());
		// Closing removes every board and restores the camera, the drawer and the game UI.
		Assert.Equal("TrueTrueTrue", GameUI());
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(100, 2)]
	public void HintBase_StartsOnItsStartPageOnlyOnItsScreen(int nowScreen, int first)
	{
		// The start page applies only when the current screen equals m_HintScreenNo 100; otherwise
		// the hint opens on page 1.
		AC.nowScreenNo = nowScreen;
		Page("Hint/Hint10", typeof(HintBase), 2, "m_HintScreenNo", 100, "m_StartPageNo", 2);

		Assert.True(Open("DispHintBoard").Find("Page" + first).gameObject.activeSelf);
	}

	[Theory]
	[InlineData(typeof(Hint31), 2, "gear 180")]
	[InlineData(typeof(Hint42), 5, "lid -9.75,0.51,3.49")]
	[InlineData(typeof(Hint60), 3, "cushion -7.74,0.96,2.52")]
	[InlineData(typeof(Hint92), 8, "stand 0 switch False lights 0101 shoji 0.00")]
	[InlineData(typeof(Hint58), 1, "lever -1.38 pic 180")]
	[InlineData(typeof(Answer54), 1, "pots 0.60,-0.62,-0.31,-0.01,0.30")]
	public void StagingPages_SetTheRoomOnTheirPageAndCloseGivesItBack(Type type, int page, string staged)
	{
		BuildRoom();
		// The pot code that Answer54 lays the pots out by: white lands at 0.60 and the rest shift
		// down one place.
		new[] { 1, 2, 3, 4, 0 }.CopyTo(AC.potAngo, 0);
		bool answer = type.BaseType == typeof(AnswerBase);
		// The last two characters give the number, so Hint31 gives 31, which becomes the hint
		// number and the first list entry.
		AC.hintNo = junban[0] = int.Parse(type.Name.Substring(type.Name.Length - 2));
		Page((answer ? "Answer/Answer" : "Hint/Hint") + junban[0], type, page);
		string before = Staged();

		Open(answer ? "DispAnswerBoard" : "DispHintBoard");
		// page - 1 right taps reach the staging page.
		for (int i = 1; i < page; i++) Tap("Right");
		Assert.Contains(staged, Staged());
		Tap("Close");
		// Closing must put back everything Staged reads.
		Assert.Equal(before, Staged());
	}

	[Fact]
	public void HintAnswerButton_RewardClosesTheHintAndOpensTheAnswerOfTheHintShown()
	{
		BuildRoom();
		// The hint saves its own flag on its page: the answer still follows the hint shown (10).
		Page("Hint/Hint10", typeof(HintBase), 1, "m_OnAnswer", true, "m_OnEvent", true, "m_EventNo", 10, "m_SaveEventPageNo", 1);
		Page("Answer/Answer10", typeof(Answer10), 2);
		string before = Staged();
		Open("DispHintBoard");

		Tap("Answer");
		// The answer tap opens the answer ads board over the hint board.
		Assert.Equal("HintBoard(Clone) WatchAdsAnswerBoard(Clone)", Shown());
		Object.FindObjectOfType<WatchAdsAnswerBoard>().OnCheckButton();
		HostLoop.Run(0.3f);
		Assert.Equal("AnswerBoard(Clone)", Shown());
		Assert.Equal("Answer10(Clone)", ShownPage().name);
		Assert.Equal("FalseFalseFalse", GameUI());

		Tap("Right");
		// Page 2 of Answer10 turns the chairs to 270, 0, 180 and 270 degrees.
		Assert.Contains("chairs 270,0,180,270", Staged());
		Tap("Close");
		Assert.Equal(before, Staged());
		Assert.Equal("", Shown());
		Assert.Equal("5,6,7 60", CameraState());
		Assert.Equal("TrueTrueTrue", GameUI());
	}
}
