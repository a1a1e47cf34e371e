/*
 * Tests drive the title scene's menu widgets through HostLoop, which advances simulated time so
 * that board open and close animations, tap animations and boot timers can finish. Most tests
 * build the scene with Title, register the board prefab they need by field name, call a button
 * handler, run time forward, and then check three things: the scene objects, the shared
 * ApplicationController statics, and PlayerPrefs. Saved values are read back after
 * HostLoop.Reset(PrefsFile), so those checks concern what was saved rather than only what is in
 * memory.
 */
using System;
using System.Reflection;
using AutoLocalization;
using EngineHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static Build;

public class TitleMenuTests : GameTest
{
	/// <summary>A text the AutoLocalization package would draw: keeps the language of its last UpdateUI.</summary>
	class Localizer : MonoBehaviour, LocalizerInterface
	{
		/// <summary>
		/// Holds the enum's first member until UpdateUI runs.
		/// </summary>
		public AvailableLanguage shown;
		/// <summary>
		/// Records the language current at the time of the call; the language test compares it with
		/// the expected AvailableLanguage to see that switching refreshed localizer components.
		/// </summary>
		public void UpdateUI() { shown = LocalizationData.Entity.CurrentLanguage; }
	}

	/// <summary>A title-menu button with the child "Image" it punches.</summary>
	static T TapButton<T>() where T : Component
	{
		GameObject go = Build.Obj(typeof(T).Name);
		Build.Obj("Image", go);
		return Fill<T>(go);
	}

	static TitleScene Title()
	{
		// Fixing the system language makes the scene start in English, which the language test
		// relies on when it expects the English button to be checked first.
		Application.systemLanguage = SystemLanguage.English;
		TitleScene s = TitleScene.Build();
		// Half a second lets the scene's startup finish before any button is pressed.
		HostLoop.Run(0.5f);
		return s;
	}

	[Fact]
	public void TitleButtonObj_MoveButtonSwitchesBetweenContinueAndStart()
	{
		// A saved game makes the title open on "Continue" rather than "Start".
		PlayerPrefs.SetInt("SaveGameOn", Const.SaveGame.DATA_ARI);
		TitleScene s = Title();
		Assert.Equal("Continue", s.TitleButton);
		TitleButtonObj buttons = s.startButton.transform.parent.GetComponent<TitleButtonObj>();

		// OnMoveButton toggles between the two states, so two calls return to the starting one,
		// with loadButton hidden only while "Start" shows.
		buttons.OnMoveButton();
		Assert.Equal("Start", s.TitleButton);
		Assert.False(s.loadButton.activeSelf);
		buttons.OnMoveButton();
		Assert.Equal("Continue", s.TitleButton);
		Assert.True(s.loadButton.activeSelf);
	}

	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 11)]
	public void MenuButton_OpensTheMenuBoardAndCloseRemovesIt(bool debugBuild, int language)
	{
		TitleScene s = Title();
		Board<MenuBoard>(s, "m_MenuBoardPrefab");
		// Both statics are set after the scene is built but before the board opens, so only the
		// board's own reading of them is tested; the second case pairs a debug build with the
		// value the Arabic button sets in the language test.
		Debug.isDebugBuild = debugBuild;
		ApplicationController.language = language;

		Fill<MenuButton>(Build.Obj("MenuButton")).OnMenuButton();
		MenuBoard board = Object.FindObjectOfType<MenuBoard>();
		Assert.Same(s.canvasParent, board.transform.parent);
		Assert.Equal(debugBuild, board.m_GrpDebugButtonObj.activeSelf);
		Assert.Equal(!debugBuild, board.m_CreditObj.activeSelf);
		Assert.Equal(language == Const.Language.ARABIC, board.m_HowToPlayARImageObj.activeSelf);

		board.OnCloseButton();
		// The board is gone only after its close delay has run.
		HostLoop.Run(0.3f);
		Assert.Null(Object.FindObjectOfType<MenuBoard>());
	}

	[Theory]
	[InlineData(typeof(MenuButton), "OnMenuButton")]
	[InlineData(typeof(MenuMusicButton), "OnMusicButton")]
	public void MenuAndSoundButtons_OpenNoBoardWhileTheMoveIsLocked(Type button, string handler)
	{
		TitleScene s = Title();
		Board<MenuBoard>(s, "m_MenuBoardPrefab");
		Board<SoundBoard>(s, "m_SoundBoardPrefab");
		// With the move lock on, neither handler may instantiate its board, so canvasParent must
		// stay empty.
		ApplicationController.onMoveLock = true;

		// The handler is invoked by reflection on a freshly built component of the given type.
		button.GetMethod(handler).Invoke(Fill(Build.Obj(button.Name), button), null);
		HostLoop.Run(0.3f);

		Assert.Equal(0, s.canvasParent.childCount);
	}

	[Fact]
	public void HowToPlay_PagesWrapBothWaysInArabicAndCloseDestroysTheBoard()
	{
		TitleScene s = Title();
		// The language is set before the board opens, so page 1 picks the Arabic variant.
		ApplicationController.language = Const.Language.ARABIC;
		HowToPlayBoard prefab = Board<HowToPlayBoard>(s, "m_HowToPlayBoardPrefab");
		GameObject[] pages = { prefab.m_Page1Obj, prefab.m_Page2Obj, prefab.m_Page3Obj, prefab.m_Page4Obj, prefab.m_Page5Obj };
		Type[] pageTypes = { typeof(HowToPlayPage1), typeof(HowToPlayPage2), typeof(HowToPlayPage3), typeof(HowToPlayPage4), typeof(HowToPlayPage5) };
		// Only the first page is active in the prefab, so a new board starts on page 1 and the
		// active index tells the current page.
		for (int i = 0; i < 5; i++)
		{
			Fill(pages[i], pageTypes[i]);
			pages[i].SetActive(i == 0);
		}

		TapButton<HowToPlayButton>().OnHowToPlayButton();
		HostLoop.Run(0.3f);
		HowToPlayBoard board = Object.FindObjectOfType<HowToPlayBoard>();
		HowToPlayPage1 page1 = board.m_Page1Obj.GetComponent<HowToPlayPage1>();
		Assert.True(page1.m_LocalizeARObj.activeSelf);
		Assert.False(page1.m_LocalizeObj.activeSelf);
		// The tap image starts on the off sprite and has switched to the tap sprite after a
		// further 0.7 s.
		Assert.Same(page1.m_TapOffSprite, page1.m_TapImage.sprite);
		HostLoop.Run(0.7f);
		Assert.Same(page1.m_TapSprite, page1.m_TapImage.sprite);

		// Calls a board handler, lets its transition run, and returns the index of the first
		// active page, or -1 if none is active.
		Func<string, int> tap = handler =>
		{
			typeof(HowToPlayBoard).GetMethod(handler).Invoke(board, null);
			HostLoop.Run(0.2f);
			return Array.FindIndex(new[] { board.m_Page1Obj, board.m_Page2Obj, board.m_Page3Obj, board.m_Page4Obj, board.m_Page5Obj }, p => p.activeSelf);
		};
		// From page 0, right goes to 1 and left back to 0; a further left wraps to page 5 (index
		// 4), and right from there wraps to index 0.
		Assert.Equal(1, tap("OnRightButton"));
		Assert.Equal(0, tap("OnLeftButton"));
		Assert.Equal(4, tap("OnLeftButton"));
		Assert.Equal(0, tap("OnRightButton"));

		board.OnCloseButton();
		HostLoop.Run(0.3f);
		// Unity's overloaded == reports a destroyed object as null.
		Assert.True(board == null);
	}

	[Theory]
	[InlineData("OnJapaneseButton", 1, "m_JapaneseButtonImage", AvailableLanguage.Japanese)]
	[InlineData("OnArabicButton", 11, "m_ArabicButtonImage", AvailableLanguage.English)]
	public void LanguageBoard_SetsSavesAndShowsTheLanguage(string button, int language, string checkedImage, AvailableLanguage localized)
	{
		// The localizer exists before the scene is built, so it is present when the language
		// changes.
		Localizer text = Build.Obj("Text").AddComponent<Localizer>();
		TitleScene s = Title();
		s.titleUI.tag = "TitleLocalize";
		Board<LanguageBoard>(s, "m_LanguageBoardPrefab");

		TapButton<LanguageButton>().OnLanguageButton();
		HostLoop.Run(0.3f);
		LanguageBoard board = Object.FindObjectOfType<LanguageBoard>();
		// English is checked first because Title fixed the system language to English.
		Assert.Same(board.m_CheckedSprite, board.m_EnglishButtonImage.sprite);
		typeof(LanguageBoard).GetMethod(button).Invoke(board, null);

		Assert.Equal(language, ApplicationController.language);
		Assert.Same(board.m_CheckedSprite, HostLoop.GetField<Image>(board, checkedImage).sprite);
		Assert.Same(board.m_UnCheckedSprite, board.m_EnglishButtonImage.sprite);
		Assert.Equal(language == Const.Language.JAPANESE, s.titleJPN.activeSelf);
		Assert.Equal(language == Const.Language.ARABIC, board.m_TitleARImageObj.activeSelf);
		// In the Arabic case the localizer is expected to show English, as the InlineData states.
		Assert.Equal(localized, text.shown);
		board.OnCloseButton();
		HostLoop.Run(0.2f);
		Assert.True(board == null);
		HostLoop.Reset(PrefsFile);
		Assert.Equal(language, PlayerPrefs.GetInt("Language"));
	}

	[Fact]
	public void SoundBoard_SlidersSetTheMixerAndCloseSavesTheVolumes()
	{
		TitleScene s = Title();
		Board<SoundBoard>(s, "m_SoundBoardPrefab");

		Fill<MenuMusicButton>(Build.Obj("MenuMusicButton")).OnMusicButton();
		SoundBoard board = Object.FindObjectOfType<SoundBoard>();
		// The sliders built for the test have no handlers wired, so listeners are added that call
		// the board's methods.
		board.m_MusicVolumeSlider.onValueChanged.AddListener(v => board.OnValueChangeMusicSlider(board.m_MusicVolumeSlider));
		board.m_EffectVolumeSlider.onValueChanged.AddListener(v => board.OnValueChangeSoundSlider(board.m_EffectVolumeSlider));
		// One step lets the board load the current volumes into the sliders, and music starts at
		// 1.
		HostLoop.Step();
		Assert.Equal(1f, board.m_MusicVolumeSlider.value);
		board.m_MusicVolumeSlider.value = 0.25f;
		board.m_EffectVolumeSlider.value = 0.5f;

		float music, effect;
		s.mixer.GetFloat("MusicVolume", out music);
		s.mixer.GetFloat("EffectVolume", out effect);
		// The expected mixer values fit 80·v − 80 dB: slider 0.25 gives −60 and slider 0.5 gives
		// −40.
		Assert.Equal(new[] { -60f, -40f, 0.25f, 0.5f }, new[] { music, effect, ApplicationController.musicVolume, ApplicationController.effectVolume });
		board.OnCloseButton();
		HostLoop.Run(0.3f);
		Assert.True(board == null);
		HostLoop.Reset(PrefsFile);
		Assert.Equal(new[] { 0.25f, 0.5f }, new[] { PlayerPrefs.GetFloat("MusicVolume"), PlayerPrefs.GetFloat("EffectVolume") });
	}

	[Fact]
	public void MusicButton_MutesAndUnmutesAndSavesSoundOn()
	{
		TitleScene s = Title();
		MenuMusicButton menuButton = Fill<MenuMusicButton>(Build.Obj("MenuMusicButton", null, "MenuMusicButton"));
		MusicButton button = Fill<MusicButton>(Build.Obj("MusicButton"));
		float master;

		button.OnMusicButton();
		Assert.Equal(Const.Sound.SOUND_OFF, ApplicationController.soundOn);
		// Muting sets masterVol to −80 and saves SOUND_OFF at once, before any close or reset.
		Assert.True(s.mixer.GetFloat("masterVol", out master) && master == -80f);
		Assert.True(button.m_OffImageObj.activeSelf && menuButton.m_OffImageObj.activeSelf && !menuButton.m_OnImageObj.activeSelf);
		Assert.Equal(Const.Sound.SOUND_OFF, PlayerPrefs.GetInt("SoundOn", -1));

		button.OnMusicButton();
		// After unmuting, GetFloat reports no value for masterVol.
		Assert.False(s.mixer.GetFloat("masterVol", out master));
		// The menu button's images follow the music button both ways.
		Assert.True(button.m_OnImageObj.activeSelf && menuButton.m_OnImageObj.activeSelf && !menuButton.m_OffImageObj.activeSelf);
		HostLoop.Reset(PrefsFile);
		Assert.Equal(Const.Sound.SOUND_ON, PlayerPrefs.GetInt("SoundOn", -1));
	}

	[Theory]
	[InlineData(2280, SystemLanguage.Japanese, 0f)]
	[InlineData(1920, SystemLanguage.French, 0.5f)]
	public void BootHelpers_ShowTheLoadingScreenForFourSecondsThenLoadTheTitle(int height, SystemLanguage device, float match)
	{
		// At width 1080, a height of 2280 is expected to give match 0, while a height of 1920
		// gives 0.5.
		Screen.SetResolution(1080, height, true);
		Application.systemLanguage = device;
		GameObject canvas = Build.Obj("Canvas");
		CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
		scaler.matchWidthOrHeight = 0.5f;
		Build.Add<SetCanvasScale>(canvas);
		Image bar = Build.Obj("Bar", canvas).AddComponent<Image>();
		Build.Add<SetThemeColor>(bar.gameObject);
		GameObject gear = Build.Obj("Haguruma", canvas);
		// Starting at 10 degrees, the gear is expected at 70 after one second.
		Build.Add<TitleHaguruma>(gear, "m_StartKakudo", 10f, "m_Speed", 2f);
		NowLoadingTitle title = Fill<NowLoadingTitle>(Build.Obj("Title", canvas));
		Build.Add<NowLoading>(canvas);
		GameObject kept = Build.Obj("Kept");
		Build.Add<DontDestroyObject>(kept);

		HostLoop.Run(1f);
		Assert.Equal(match, scaler.matchWidthOrHeight);
		Assert.Equal((Color)Const.ThemeColor.COLOR, bar.color);
		Assert.Equal(70f, gear.transform.localEulerAngles.z, 0);
		Assert.Equal(device == SystemLanguage.Japanese, HostLoop.GetField<GameObject>(title, "m_JPNObj").activeSelf);
		Assert.Equal(device != SystemLanguage.Japanese, HostLoop.GetField<GameObject>(title, "m_ENGObj").activeSelf);
		// At 3.9 s the loading canvas still exists; by 4.2 s it is destroyed, the "title" scene is
		// active, and the DontDestroyObject survives the load.
		HostLoop.Run(2.9f);
		Assert.True(canvas != null);

		HostLoop.Run(0.3f);
		Assert.True(canvas == null);
		Assert.Equal("title", SceneManager.GetActiveScene().name);
		Assert.True(kept != null);
	}
}
