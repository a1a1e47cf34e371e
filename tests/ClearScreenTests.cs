/*
 * Tests the room's clear sequence and the screens around it: the door opening into the flash and a
 * clear screen sized for the screen aspect, the clear screen's title and review buttons, the timed
 * review request, sharing, the debug save and load buttons, and the menu's debug tools. Load
 * builds the clear UI as the scene would hold it and keeps the loaded room in the field r for Part
 * and the tests. Each test sets the screen, language, platform or build flag before loading, then
 * runs fixed spans of HostLoop frames and checks game objects, PlayerPrefs and the printed lines
 * at each point.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using AC = ApplicationController;

public class ClearScreenTests : GameTest
{
	/// <summary>
	/// The store links and tag shared by every share message; each data row then adds its own
	/// ending.
	/// </summary>
	const string Links = " iOS[https://apps.example/ios] Android[https://apps.example/android] #example_games";
	Room r;

	/// <summary>
	/// Transform.Find matches each path segment against direct children by name, so this finds only
	/// children placed straight under the clear UI, such as those Load creates.
	/// </summary>
	Transform Part(string name) { return r.Scene.clearUI.transform.Find(name); }

	/// <summary>The room with the clear UI as the scene holds it (its images, ClearObj, the title and review buttons) and the ReviewManager.</summary>
	ClearButtonObj Load()
	{
		r = Room.Load();
		GameObject ui = r.Scene.clearUI;
		foreach (string n in new[] { "CongratsImage", "ClearImage", "ClearTopImage", "ClearBottomImage" }) Build.Obj(n, ui);
		Room.Add<ClearObj>(ui, "m_TextObj", "Text", "m_ARTextObj", "ARText");
		GameObject buttons = HostLoop.GetField<GameObject>(r.Scene.ui, "m_ClearButtonObj");
		// The buttons object comes from the UI controller's field and is moved under the clear UI
		// keeping its local pose, so Part and the clear screen can reach it.
		buttons.transform.SetParent(ui.transform, false);
		Build.Add<ReviewManager>(Build.Obj("ReviewManager"));
		return Room.Add<ClearButtonObj>(buttons, "m_TitleImageObj", "TitleImage", "m_ReviewImageObj", "ReviewImage");
	}

	[Theory]
	[InlineData(1536, 2048, 11, 914f, 1140f, 0f, 90f)]	// 3:4, Arabic: no top and bottom bands
	[InlineData(1080, 2280, 0, 698f, 873f, 200f, 99.7f)]	// 9:19
	[InlineData(1080, 2160, 0, 640f, 800f, 150f, 96.5f)]	// 1:2 (as 9:16)
	public void OpenTobira_TheDoorOpensOntoTheFlashAndTheClearScreenSizedForTheAspect(int w, int h, int language,
		float clearW, float clearH, float band, float fov)
	{
		Screen.SetResolution(w, h, true);
		Load();
		AC.language = language;
		GameObject fade = HostLoop.GetField<Image>(r.Scene.app, "m_FlashImage").transform.parent.gameObject;
		// The flash image's parent is tagged FadeObj, and the escape flash is placed under it
		// inactive, so the sequence must find it and switch it on itself.
		fade.tag = "FadeObj";
		Image flash = Build.Obj("EscapeFlashImage", fade).AddComponent<Image>();
		flash.gameObject.SetActive(false);
		Room.Screen<ScreenController>(100);
		r.Scene.ui.SendMessage("DispGamePlay");
		HostLoop.Step();
		Room.Add<SendMessageButton>(r["Washitsu/wa_door/wa_door_shikake_button"], "m_SendTag", "RoomController",
			"m_SendMessage", "OpenTobira").OnSendMessageButton();

		HostLoop.Run(3.05f);
		// After 3.05 s the door has turned to 270 degrees about y, compared to one decimal place,
		// and the saved EventInfo begins with "1".
		Assert.Equal(270f, r["Washitsu/wa_door"].transform.localEulerAngles.y, 1);
		Assert.StartsWith("1", PlayerPrefs.GetString("EventInfo"));
		Assert.True(r.Shown == null && !r.Scene.gameUI.activeSelf && !r.Scene.titleUI.activeSelf && !flash.gameObject.activeSelf);
		HostLoop.Run(2.25f);
		// 2.25 s later the flash is partway through its fade, with alpha between 0.1 and 0.9, and
		// the clear UI is still hidden.
		Assert.InRange(flash.color.a, 0.1f, 0.9f);
		Assert.False(r.Scene.clearUI.activeSelf);

		HostLoop.Run(1.3f);
		// At 6.6 s in all, the clear UI is up behind a fully opaque flash, with the camera moved
		// to its fixed clear pose.
		Assert.True(r.Scene.clearUI.activeSelf && flash.color.a == 1f);
		Assert.Equal(new Vector2(clearW, clearH), ((RectTransform)Part("ClearImage")).sizeDelta);
		Assert.Equal(band > 0, Part("ClearTopImage").gameObject.activeSelf);
		Assert.Equal(band, ((RectTransform)Part("ClearBottomImage")).sizeDelta.y);
		Assert.Equal(new Vector3(-0.64f, 1.5f, 0.72f), r.Scene.camera.transform.localPosition);
		Assert.Equal(127f, r.Scene.camera.transform.localEulerAngles.y, 1);
		Assert.Equal(fov, r.Scene.camera.fieldOfView);
		Assert.Equal(language == Const.Language.ARABIC, Part("ARText").gameObject.activeSelf);
		Assert.Equal(language != Const.Language.ARABIC, Part("Text").gameObject.activeSelf);

		HostLoop.Run(2.5f);
		// 2.5 s later the flash object has been switched off again.
		Assert.False(flash.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(false)]	// release: through the interstitial
	[InlineData(true)]	// debug: at once
	public void ClearButtonObj_TitleButtonGoesBackToTheTitleAndBlocksTheReviewButton(bool debug)
	{
		Debug.isDebugBuild = debug;
		ClearButtonObj buttons = Load();
		r.Scene.ui.SendMessage("DispGameClearUI");

		// The review tap comes in the same frame as the title tap, and no OpenURL line may appear,
		// so the title button must already have blocked it.
		string shown = Out(() => { buttons.OnGoTitleButton(); buttons.OnReviewButton(); HostLoop.Run(0.3f); });
		Assert.Equal(!debug, shown.Contains("InterstitialAd ca-app-pub-3940256099942544/1033173712 Show"));
		Assert.DoesNotContain("OpenURL", shown);
		Assert.Equal(debug ? "Start" : "none", r.Scene.TitleButton);
		HostLoop.Run(0.5f);
		Assert.Equal("Start", r.Scene.TitleButton);
		Assert.False(r.Scene.clearUI.activeSelf);
	}

	[Fact]
	public void ClearButtonObj_ReviewButtonOpensTheStorePageOncePerPunch()
	{
		ClearButtonObj buttons = Load();
		r.Scene.ui.SendMessage("DispGameClearUI");

		// Each pass taps twice and must open the store page exactly once; the second pass shows
		// the button works again after 0.3 s.
		for (int i = 0; i < 2; i++)
			Assert.Equal("OpenURL: https://play.google.com/store/apps/details?id=com.example.escapegame.backyard.go",
				Out(() => { buttons.OnReviewButton(); buttons.OnReviewButton(); HostLoop.Run(0.3f); }).Trim());
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, "RequestStoreReview: the in-app review prompt")]
	[InlineData(RuntimePlatform.Android, "OpenURL: https://play.google.com/store/apps/details?id=com.example.app")]
	public void ReviewManager_AsksForTheReviewFourSecondsAfterTheClearScreenShows(RuntimePlatform platform, string asked)
	{
		Application.platform = platform;
		Load();
		r.Scene.ui.SendMessage("DispGameClearUI");

		// Nothing is asked within 3.9 s of the clear screen, and the request appears by 4.1 s.
		Assert.DoesNotContain(asked, Out(() => HostLoop.Run(3.9f)));
		Assert.Equal(asked, Out(() => HostLoop.Run(0.2f)).Trim());
		// A second ReviewManager logs an error through Debug.LogError, which the stub prints with
		// the "Error: " prefix.
		Assert.Equal("Error: ReviewManager is duplicated", Out(() => Build.Add<ReviewManager>(Build.Obj("ReviewManager2"))).Trim());
	}

	[Theory]
	[InlineData(1, "脱出ゲーム 開店！焼きたてパン屋さん" + Links + " #脱出ゲーム\" image=shareImage")]
	[InlineData(12, "Escape Game : Opening day of a fresh baker’s" + Links + "\"")]	// unlisted: English, no image
	public void ShareButton_ATapSharesTheMessageForTheLanguageAndTheImageWhenOneLoaded(int language, string shared)
	{
		// The texture is registered before the room loads, so Resources.Load returns it ahead of
		// any data file; language 12 registers none and its message comes without an image.
		if (language == 1) HostLoop.Register("Share/shareImage", new Texture2D(1, 1) { name = "shareImage" });
		Room.Load();
		AC.language = language;
		ShareButton share = Room.Add<ShareButton>(Build.Obj("ShareButton"), "m_ShareImageObj", "Image",
			"m_ShareButtonImage", Build.Obj("Button").AddComponent<Image>());

		// Two taps within 0.3 s must give exactly one share line.
		Assert.Equal("[NativeShare stand-in] Share text=\"" + shared, Out(() => { share.OnShareButton(); share.OnShareButton(); HostLoop.Run(0.3f); }).Trim());
	}

	/// <summary>
	/// The chained assignment gives n to every progress counter, and flag to the sixth event entry.
	/// </summary>
	static void SetProgress(bool flag, int n)
	{
		AC.eventInfo[5] = flag;
		AC.itemInfo[2] = AC.itemTBL[0] = AC.slidePicLever = AC.checkCoffee = AC.coinCount = AC.tenbinCoinCount = AC.potAngo[1] = n;
	}

	[Theory]
	[InlineData(true, "11111111")]
	[InlineData(false, "009900000")]	// nothing saved: the progress starts afresh
	public void DebugSaveAndLoadButtons_CopyTheProgressToTheSaveKeysAndBackThenShowTheTitle(bool saved, string loaded)
	{
		r = Room.Load();
		r.Scene.titleUI.SetActive(false);
		// With saving, the values 1 are written to the save keys before SetProgress overwrites
		// them with 2; loading brings back all eight pieces as 1, giving "11111111". Without a
		// save, the load restores the fresh-start values rather than the 2s.
		SetProgress(true, 1);
		if (saved) Build.Add<DebugSaveButton>(Build.Obj("Save")).OnSaveButton();
		SetProgress(false, 2);
		MenuBoard menu = Menu();

		Build.Add<DebugLoadButton>(Build.Obj("Load"), "m_MenuBoardObj", menu.gameObject).OnLoadButton();
		HostLoop.Step();
		Assert.Equal(loaded, string.Concat(AC.eventInfo[5] ? 1 : 0, AC.itemInfo[2], AC.itemTBL[0]) + AC.slidePicLever + AC.checkCoffee
			+ AC.coinCount + AC.tenbinCoinCount + AC.potAngo[1]);
		// The same digits must sit in the save keys; GetInt's default of -1 would break the match
		// if a key were missing.
		Assert.Equal(loaded, PlayerPrefs.GetString("EventInfo")[5] + PlayerPrefs.GetString("ItemInfo").Substring(2, 1) + string.Concat(
			new[] { "Item1", "SlidePicLever", "CheckCoffee", "CoinCount", "TenbinCoinCount" }.Select(k => PlayerPrefs.GetInt(k, -1)))
			+ PlayerPrefs.GetString("PotAngo")[1]);
		Assert.Equal("Start", r.Scene.TitleButton);
		Assert.True(menu == null);
	}

	[Theory]
	[InlineData("OnDebugTitleButton", true)]
	[InlineData("OnDebugShareButton", true)]
	[InlineData("OnDebugScreenShotButton", false)]
	public void MenuBoard_DebugToolsHideTheOverlayAndTheTitleButtonsForFiveSeconds(string tool, bool title)
	{
		Debug.isDebugBuild = true;
		r = Room.Load();
		GameObject[] titleButtons = new[] { "TitleButtonObj", "TitleMenuButtonObj", "MyAdsBannerButton", "BrarodexBannerButton" }
			.Select(n => Build.Obj(n, r.Scene.titleUI)).ToArray();
		GameObject debug = HostLoop.GetField<GameObject>(r.Scene.app, "m_DebugObj");
		r.Scene.titleUI.SetActive(false);
		MenuBoard menu = Menu();

		// Calls the public tool method named by the data row through reflection.
		typeof(MenuBoard).GetMethod(tool).Invoke(menu, null);
		HostLoop.Step();
		Assert.True(menu == null && !debug.activeSelf);
		Assert.Equal(title, r.Scene.titleUI.activeSelf);
		// The title and share tools show the title UI again with all four buttons hidden; the
		// screenshot tool leaves the title UI off.
		Assert.Equal(title ? 0 : 4, titleButtons.Count(b => b.activeSelf));
		HostLoop.Run(5f);
		// After 5 s the debug overlay and all four title buttons are active again.
		Assert.True(debug.activeSelf && titleButtons.All(b => b.activeSelf));
	}
}
