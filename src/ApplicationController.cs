/*
 * Startup controller that loads saved settings and progress from PlayerPrefs into static fields,
 * which other scripts read and write during play, and then sets up the UI, audio, ads and
 * language. Start fixes the order: aspect flags, DataLoadProc, NoSaveGameDataInit (which reads the
 * loaded eventInfo), LocalizeProc (which reads the loaded language), then messages to the UI,
 * audio and ad controllers. The static Save* methods write one part of the progress back to
 * PlayerPrefs at a time. LoadGameScene, WaitLoadScene and the Fade/Flash methods tween full-screen
 * overlay images and use raycastTarget to block input while an overlay is shown.
 */
using UnityEngine;
using ADG;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ApplicationController : MonoBehaviour
{
	/// <summary>
	/// Inspector value used as the lowest version number DataLoadProc will accept; a stored version
	/// below it is raised to it and saved.
	/// </summary>
	[SerializeField] private int		setVersionNo;

	[SerializeField] private GameObject	m_DebugObj;
	[SerializeField] private Text		m_DebugFPSText;
	[SerializeField] private Text		m_DebugScreenText;

	/// <summary>
	/// Frame counter and timestamp used by Update to average the frame rate over windows of at
	/// least half a second.
	/// </summary>
	private int		m_FrameCount;
	private float	m_PrevTime;

	/// <summary>
	/// Static fields below are shared game state, readable and writable from any script without a
	/// reference to this component.
	/// </summary>
	public static bool		m_OnDispButtonArea = false;

	public static bool		onMoveLock = false;
	public static bool		onTimeLineLock = false;

	public static int		versionNo;
	public static int		soundOn;
	public static int		language;
	public static float		musicVolume;
	public static float		effectVolume;

	/// <summary>
	/// One flag per event index; saved as a 100-character string of '0'/'1' under the EventInfo
	/// key.
	/// </summary>
	public static bool[]	eventInfo = new bool[100];
	/// <summary>
	/// Saved as one character per entry, so loading reads exactly one digit per slot.
	/// </summary>
	public static int[]		itemInfo = new int[40];
	/// <summary>
	/// Twelve slots, each saved under its own key; a slot with no saved key keeps 99.
	/// </summary>
	public static int[]		itemTBL = new int[12];

	public static bool		onNewGame;
	public static int		saveGameOn;

	public static bool		onAspect34;
	public static bool		onAspect919;
	public static bool		onAspect12;

	public static int		nowScreenNo = 0;
	public static int		beforeScreenNo = 0;

	/// <summary>
	/// Puzzle state arrays with no PlayerPrefs keys; NoSaveGameDataInit resets them on every start
	/// and on data deletion.
	/// </summary>
	public static int[]		shikakeDial3Pass = new int[3];
	public static int[]		shikakeDial4Pass = new int[4];
	public static int[]		shikakeSuji3Pass = new int[3];
	public static int[]		shikakeSuji4Pass = new int[4];
	public static int[]		shikakeSuji5Pass = new int[5];
	public static int[]		shikakeMoji4Pass = new int[4];
	public static int[]		shikakeRomanSuji4Pass = new int[4];
	public static int[]		shikakeZukei3Pass = new int[3];
	public static int[]		shikakeZukei4Pass = new int[4];
	public static int[]		shikakeZukei2x2Pass = new int[4];
	public static int[]		shikakeNarabikae5Pass = new int[5];
	public static int[]		shikakeToggle5Pass = new int[5];
	public static int[]		shikakeTokei2Pass = new int[2];
	public static int[]		shikakeSwitch5Pass = new int[5];
	public static int[]		shikakeTakasa4Pass = new int[4];
	public static int[]		shikakeSoroban5x3Pass = new int[3];

	public static int		hintNo;

	/// <summary>
	/// Saved as a five-digit string under the PotAngo key, one digit per entry.
	/// </summary>
	public static int[]		potAngo = new int[5];
	public static int[]		shikakeFunePass = new int[4];
	public static int[]		shikakeKaeruPass = new int[10];
	public static int[]		shikakePacknPass = new int[4];

	/// <summary>
	/// Set only by LoadScene; WaitLoadScene reads it, so LoadScene must run before LoadGameScene's
	/// fade finishes.
	/// </summary>
	private AsyncOperation	async;

	[SerializeField] private Image	m_FadeImage;
	[SerializeField] private Image	m_FlashImage;

	/// <summary>
	/// Progress values saved under their own keys; DataLoadProc and DeleteDataProc give them the
	/// same defaults.
	/// </summary>
	public static int	slidePicLever;
	public static int	checkCoffee;
	public static int	coinCount;
	public static int	tenbinCoinCount;

	public static bool	m_OnOpenShoji;
	public static bool	m_OnWashitsuSwitch;
	public static bool	m_OnBlueSwitch;
	public static bool	m_OnYellowSwitch;
	public static bool	m_OnRedSwitch;

	/// <summary>
	/// Makes both overlays fully transparent and stops them catching touches, so the title screen
	/// takes input before any fade runs.
	/// </summary>
	private void Awake()
	{

		m_FadeImage.color = new Color32( 0, 0, 0, 0 );
		m_FadeImage.raycastTarget = false;

		m_FlashImage.color = new Color32( 255, 255, 255, 0);
		m_FlashImage.raycastTarget = false;

	}

	/// <summary>
	/// Order matters: the calls after DataLoadProc read the loaded values. Each FindWithTag target
	/// must exist, or the SendMessage call throws a NullReferenceException.
	/// </summary>
	private void Start()
	{

		// Only one touch is handled at a time.
		Input.multiTouchEnabled = false;

		SetAspect();

		DataLoadProc();

		NoSaveGameDataInit();

		LocalizeProc();

		GameObject.FindWithTag( "UIController" ).SendMessage( "InitUI" );
		GameObject.FindWithTag ( "UIController" ).SendMessage( "DispTitle" );

		if( soundOn == Const.Sound.SOUND_ON )
			GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "UnmuteSoundVolume" );
		else
			GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "MuteSoundVolume" );

		// The stored or default volumes (1.0 when no key exists) go to the audio controller after
		// muting is decided.
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "SetMusicVolumeValue", musicVolume );
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "SetEffectVolumeValue", effectVolume );

		GameObject.FindWithTag( "AdController" ).SendMessage( "InitAdProc" );

		// The FPS and screen-number overlay is shown only in development builds.
		m_DebugObj.SetActive( Debug.isDebugBuild );

		m_OnDispButtonArea = false;
	}

	/// <summary>
	/// Starts the "main" scene loading but keeps it from activating, so it can load in the
	/// background while the title screen stays up.
	/// </summary>
	IEnumerator LoadScene()
	{
		async = SceneManager.LoadSceneAsync("main");
		async.allowSceneActivation = false;

		yield return null;
	}


	/// <summary>
	/// Fades to black over 2 seconds with the overlay blocking input, then hands over to
	/// WaitLoadScene to switch scenes behind the black screen.
	/// </summary>
	private void LoadGameScene()
	{

		m_FadeImage.color = new Color32(0, 0, 0, 0);
		m_FadeImage.raycastTarget = true;

		DOTween.To
		(
			() => m_FadeImage.color, 
			color => m_FadeImage.color = color, 
			new Color32( 0, 0, 0, 255 ), 
			2
		)
		.OnComplete(() =>
		{
			
			StartCoroutine( WaitLoadScene() );
			return;

		});

	}

	/// <summary>
	/// Releases the held scene load and waits for it to finish. Then it switches the UI to gameplay
	/// and fades the overlay back to clear over 1 second.
	/// </summary>
	IEnumerator WaitLoadScene()
	{
		async.allowSceneActivation = true;
		yield return async;

		GameObject.FindWithTag( "UIController" ).SendMessage( "DispGamePlay" );

		DOTween.To
		(
			() => m_FadeImage.color, 
			color => m_FadeImage.color = color, 
			new Color32( 0, 0, 0, 0 ), 
			1
		)
		.OnComplete(() =>
		{
			// Input is blocked until the fade-in has finished.
			m_FadeImage.raycastTarget = false;
			
			return;

		});

	}

	/// <summary>
	/// In debug builds it counts frames and, once at least 0.5 s has passed, shows frames divided
	/// by seconds. Example: 31 frames over 0.52 s shows "59.62". The counter then restarts.
	/// </summary>
	private void Update()
	{
		if( Debug.isDebugBuild )
		{
			m_FrameCount++;

			// m_PrevTime starts at 0, so the first reading covers the time since startup.
			var diff = Time.realtimeSinceStartup - m_PrevTime;

			if (diff >= 0.5f)
			{
				m_DebugFPSText.text = ( m_FrameCount / diff ).ToString( "f2" );

				m_FrameCount = 0;
				m_PrevTime = Time.realtimeSinceStartup;
			}

			m_DebugScreenText.text = nowScreenNo.ToString();
		}
	}

	/// <summary>
	/// Caches the three aspect checks in static flags for other scripts.
	/// </summary>
	private void SetAspect()
	{

		GetAspect aspect = new GetAspect();
		onAspect34 = aspect.CheckAspect34();
		onAspect919 = aspect.CheckAspect919();
		onAspect12 = aspect.CheckAspect12();

	}

	/// <summary>
	/// Resets every puzzle array that is never saved, so each launch or data deletion starts those
	/// puzzles fresh.
	/// </summary>
	private void NoSaveGameDataInit()
	{

		for( int i = 0; i < shikakeDial3Pass.Length; i++ )
			shikakeDial3Pass[i] = 0;
		for( int i = 0; i < shikakeDial4Pass.Length; i++ )
			shikakeDial4Pass[i] = 0;
		for( int i = 0; i < shikakeSuji3Pass.Length; i++ )
			shikakeSuji3Pass[i] = 0;
		for( int i = 0; i < shikakeSuji4Pass.Length; i++ )
			shikakeSuji4Pass[i] = 0;
		for( int i = 0; i < shikakeSuji5Pass.Length; i++ )
			shikakeSuji5Pass[i] = 0;
		for( int i = 0; i < shikakeMoji4Pass.Length; i++ )
			shikakeMoji4Pass[i] = 0;
		for( int i = 0; i < shikakeRomanSuji4Pass.Length; i++ )
			shikakeRomanSuji4Pass[i] = 0;
		for( int i = 0; i < shikakeZukei3Pass.Length; i++ )
			shikakeZukei3Pass[i] = 0;
		for( int i = 0; i < shikakeZukei4Pass.Length; i++ )
			shikakeZukei4Pass[i] = 0;
		for( int i = 0; i < shikakeZukei2x2Pass.Length; i++ )
			shikakeZukei2x2Pass[i] = 0;
		// This array is reset to the order 0,1,2,3,4 rather than to zeros.
		shikakeNarabikae5Pass[0] = 0;
		shikakeNarabikae5Pass[1] = 1;
		shikakeNarabikae5Pass[2] = 2;
		shikakeNarabikae5Pass[3] = 3;
		shikakeNarabikae5Pass[4] = 4;
		for( int i = 0; i < shikakeToggle5Pass.Length; i++ )
			shikakeToggle5Pass[i] = 0;
		for( int i = 0; i < shikakeTokei2Pass.Length; i++ )
			shikakeTokei2Pass[i] = 0;
		for( int i = 0; i < shikakeSwitch5Pass.Length; i++ )
			shikakeSwitch5Pass[i] = 0;
		for( int i = 0; i < shikakeTakasa4Pass.Length; i++ )
			shikakeTakasa4Pass[i] = 0;
		for( int i = 0; i < shikakeSoroban5x3Pass.Length; i++ )
			shikakeSoroban5x3Pass[i] = 0;

		// shikakeFunePass
		for( int i = 0; i < shikakeFunePass.Length; i++ )
			shikakeFunePass[i] = 0;

		// shikakeKaeruPass
		for( int i = 0; i < shikakeKaeruPass.Length; i++ )
			shikakeKaeruPass[i] = 0;

		// shikakePacknPass
		for( int i = 0; i < shikakePacknPass.Length; i++ )
			shikakePacknPass[i] = 0;


		// Copied from the loaded event flags, so this must run after DataLoadProc or after
		// eventInfo is cleared in DeleteDataProc.
		m_OnOpenShoji = eventInfo[8];
		m_OnWashitsuSwitch = true;         // 起動はオン
		m_OnBlueSwitch = false;
		m_OnYellowSwitch = false;
		m_OnRedSwitch = false;

	}


	private void OnApplicationQuit()
	{

		ADGUnitySDK.finishADG();

	}

	// バージョン、音ON/OFF、ゲーム継続有無等、ユーザーの操作で変更が可能な
	// データの読み込みを行う。
	private void DataLoadProc()
	{

		// The stored version is never lowered. Stored 3 with setVersionNo 5 becomes 5 and is
		// saved; stored 7 stays 7.
		string keyString = Const.PlayerPrefsKey.VersionNo;		// バージョン
		if( PlayerPrefs.HasKey( keyString ) )
		{
			versionNo = PlayerPrefs.GetInt( keyString );
			if( versionNo < setVersionNo )
			{
				versionNo = setVersionNo;
				PlayerPrefs.SetInt( keyString, versionNo );
				PlayerPrefs.Save();
			}
		}
		else
		{
			versionNo = setVersionNo;
			PlayerPrefs.SetInt( keyString, versionNo );
			PlayerPrefs.Save();
		}

		// Missing keys fall back to defaults in memory only; the final Save writes nothing new for
		// them.
		keyString = Const.PlayerPrefsKey.SoundOn;				// 音ON/OFF
		if( PlayerPrefs.HasKey( keyString ) )
			soundOn = PlayerPrefs.GetInt( keyString );
		else
			soundOn = Const.Sound.SOUND_ON;

		keyString = Const.PlayerPrefsKey.MusicVolume;          // BGM Volume
		if( PlayerPrefs.HasKey( keyString ) )
			musicVolume = PlayerPrefs.GetFloat( keyString );
		else
			musicVolume = 1.0f;

		keyString = Const.PlayerPrefsKey.EffectVolume;          // SE Volume
		if( PlayerPrefs.HasKey( keyString ) )
			effectVolume = PlayerPrefs.GetFloat( keyString );
		else
			effectVolume = 1.0f;

		keyString = Const.PlayerPrefsKey.SaveGameOn;			// ゲーム継続有無
		if( PlayerPrefs.HasKey( keyString ) )
			saveGameOn = PlayerPrefs.GetInt( keyString );
		else
			saveGameOn = Const.SaveGame.DATA_NASHI;

		// The saved string must have at least 100 characters; a shorter one makes Substring throw,
		// and any character other than '1' or '0' makes int.Parse throw.
		keyString = Const.PlayerPrefsKey.EventInfo;             // 各シーンで起こったイベント情報のセーブ
		if( PlayerPrefs.HasKey( keyString ) )
		{
			string tempString = PlayerPrefs.GetString( keyString );
			for( int i = 0; i < eventInfo.Length; i++ )
				eventInfo[i] = ( int.Parse( tempString.Substring( i, 1 ) ) == 1 ) ? true : false;
		}
		else
		{
			for( int i = 0; i < eventInfo.Length; i++ )
				eventInfo[i] = false;
		}

		// Each character becomes one entry, so the string must have at least 40 digit characters.
		keyString = Const.PlayerPrefsKey.ItemInfo;
		if( PlayerPrefs.HasKey( keyString ) )
		{
			string tempString = PlayerPrefs.GetString( keyString );
			for( int i = 0; i < itemInfo.Length; i++ )
				itemInfo[i] = int.Parse( tempString.Substring( i, 1 ) );
		}
		else
		{
			for( int i = 0; i < itemInfo.Length; i++ )
				itemInfo[i] = Const.ItemInfo.NO_ITEM;
		}

		// Every slot is set to 99 first, so slots whose key is missing keep 99 rather than an old
		// value.
		for( int i = 0; i < itemTBL.Length; i++ )
			itemTBL[i] = 99;

		keyString = Const.PlayerPrefsKey.Item1;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[0] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item2;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[1] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item3;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[2] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item4;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[3] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item5;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[4] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item6;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[5] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item7;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[6] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item8;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[7] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item9;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[8] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item10;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[9] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item11;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[10] = PlayerPrefs.GetInt( keyString );
		keyString = Const.PlayerPrefsKey.Item12;
		if( PlayerPrefs.HasKey( keyString ) )
			itemTBL[11] = PlayerPrefs.GetInt( keyString );

		// 言語
		keyString = Const.PlayerPrefsKey.Language;
		// With no saved language it picks one from the device language; generic Chinese maps to
		// simplified, and any language not listed falls back to English.
		if( PlayerPrefs.HasKey( keyString ) )
		{
			language = PlayerPrefs.GetInt( keyString );
		}
		else
		{
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				language = Const.Language.JAPANESE;
			}
			else if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
			{
				language = Const.Language.CHINESE_SIMPLIFIED;
			}
			else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
			{
				language = Const.Language.CHINESE_TRADITIONAL;
			}
			else if (Application.systemLanguage == SystemLanguage.Korean)
			{
				language = Const.Language.KOREAN;
			}
			else if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				language = Const.Language.SPANISH;
			}
			else if (Application.systemLanguage == SystemLanguage.German)
			{
				language = Const.Language.GERMAN;
			}
			else if (Application.systemLanguage == SystemLanguage.French)
			{
				language = Const.Language.FRENCH;
			}
			else if (Application.systemLanguage == SystemLanguage.Russian)
			{
				language = Const.Language.RUSSIAN;
			}
			else if (Application.systemLanguage == SystemLanguage.Italian)
			{
				language = Const.Language.ITALIAN;
			}
			else if (Application.systemLanguage == SystemLanguage.Portuguese)
			{
				language = Const.Language.PORTUGUESE;
			}
			else if (Application.systemLanguage == SystemLanguage.Arabic)
			{
				language = Const.Language.ARABIC;
			}
			else
			{
				language = Const.Language.ENGLISH;
			}
		}

		// ゲームデータ（ゲーム中に使用中の状態をセーブする為のデータ）
		keyString = Const.PlayerPrefsKey.SlidePicLever;
		// Game-state values; a missing key gives the same default that DeleteDataProc sets.
		if( PlayerPrefs.HasKey( keyString ) )
			slidePicLever = PlayerPrefs.GetInt( keyString );
		else
			slidePicLever = Const.Lever.HINT_FUNE;

		keyString = Const.PlayerPrefsKey.CheckCoffee;
		if( PlayerPrefs.HasKey( keyString ) )
			checkCoffee = PlayerPrefs.GetInt( keyString );
		else
			checkCoffee = Const.CheckCoffee.NG;

		keyString = Const.PlayerPrefsKey.CoinCount;
		if( PlayerPrefs.HasKey( keyString ) )
			coinCount = PlayerPrefs.GetInt( keyString );
		else
			coinCount = 0;

		keyString = Const.PlayerPrefsKey.TenbinCoinCount;
		if( PlayerPrefs.HasKey( keyString ) )
			tenbinCoinCount = PlayerPrefs.GetInt( keyString );
		else
			tenbinCoinCount = 0;

		// Parsed one digit per entry, the same format SaveItemInfoProc-style strings use, so the
		// string needs at least five digit characters.
		keyString = Const.PlayerPrefsKey.PotAngo;
		if( PlayerPrefs.HasKey( keyString ) )
		{
			string tempString = PlayerPrefs.GetString( keyString );
			for( int i = 0; i < potAngo.Length; i++ )
				potAngo[i] = int.Parse( tempString.Substring( i, 1 ) );
		}
		else
		{
			for( int i = 0; i < potAngo.Length; i++ )
				potAngo[i] = 0;
		}

		PlayerPrefs.Save();

	}

	/// <summary>
	/// Deletes progress keys and resets the matching statics to their load-time defaults. Version,
	/// sound, volume and language keys are left untouched.
	/// </summary>
	private void DeleteDataProc()
	{

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.SaveGameOn );
		saveGameOn = Const.SaveGame.DATA_NASHI;

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.EventInfo );
		for ( int i = 0; i < eventInfo.Length; i++ )
			eventInfo[i] = false;

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.ItemInfo );
		for( int i = 0; i < itemInfo.Length; i++ )
			itemInfo[i] = Const.ItemInfo.NO_ITEM;

		for( int i = 0; i < itemTBL.Length; i++ )
			itemTBL[i] = 99;

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item1 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item2 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item3 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item4 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item5 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item6 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item7 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item8 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item9 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item10 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item11 );
		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.Item12 );

		// Called after eventInfo is cleared, so m_OnOpenShoji becomes false here.
		NoSaveGameDataInit();

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.SlidePicLever );
		slidePicLever = Const.Lever.HINT_FUNE;

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.CheckCoffee );
		checkCoffee = Const.CheckCoffee.NG;

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.CoinCount );
		coinCount = 0;

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.TenbinCoinCount );
		tenbinCoinCount = 0;

		PlayerPrefs.DeleteKey( Const.PlayerPrefsKey.PotAngo );
		for( int i = 0; i < potAngo.Length; i++ )
			potAngo[i] = 0;

		PlayerPrefs.Save();

	}

	/// <summary>
	/// Passes the stored language to the localization system. Any value without a branch here,
	/// including one set by the device-language check, falls back to English.
	/// </summary>
	void LocalizeProc()
	{

		if( language == Const.Language.JAPANESE )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.Japanese );
		else if( language == Const.Language.CHINESE_SIMPLIFIED )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.ChineseSimplified );
		else if( language == Const.Language.CHINESE_TRADITIONAL )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.ChineseTraditional );
		else if( language == Const.Language.KOREAN )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.Korean );
		else if( language == Const.Language.SPANISH )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.Spanish );
		else if( language == Const.Language.GERMAN )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.German );
		else if( language == Const.Language.FRENCH )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.French );
		else if( language == Const.Language.RUSSIAN )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.Russian );
		else if( language == Const.Language.ITALIAN )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.Italian );
		else if( language == Const.Language.PORTUGUESE )
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.Portuguese );
		else
			AutoLocalization.LocalizationData.Entity.ChangeLanguage( AutoLocalization.AvailableLanguage.English );

	}

	/// <summary>
	/// Lets other objects switch the debug overlay on or off.
	/// </summary>
	private void SetActiveDebugObj( bool _active )
	{

		m_DebugObj.SetActive( _active );

	}

	// シーンクリア時ゲーム状態セーブ
	public static void SaveEventInfoProc( int _eventNo )
	{

		// Returns without writing when the flag is already set, so repeated calls for an event
		// cost no disk write.
		if( eventInfo[_eventNo] == true )
			return;

		Debug.Log( "*** save event = " + _eventNo );

		eventInfo[_eventNo] = true;

		// Rebuilds the whole 100-character flag string. Example: with flags 0 and 2 set it starts
		// "101" and continues with 97 '0's.
		string saveString = ( eventInfo[0] == true ) ? "1" : "0";
		for( int i = 1; i < eventInfo.Length; i++ )
			saveString += ( eventInfo[i] == true ) ? "1" : "0";

		PlayerPrefs.SetString( Const.PlayerPrefsKey.EventInfo, saveString );
		PlayerPrefs.Save();

	}

	// シーンクリア時ゲーム状態セーブ（２つ一緒の時）
	public static void SaveEventInfoProc( int _eventNo1, int _eventNo2 )
	{

		// Returns only when both flags are already set; if either is new, both are set and the
		// full string is saved.
		if( ( eventInfo[_eventNo1] == true ) && ( eventInfo[_eventNo2] == true ) )
			return;

		Debug.Log( "*** save event = " + _eventNo1 + ", " + _eventNo2 );

		eventInfo[_eventNo1] = true;
		eventInfo[_eventNo2] = true;

		string saveString = ( eventInfo[0] == true ) ? "1" : "0";
		for( int i = 1; i < eventInfo.Length; i++ )
			saveString += ( eventInfo[i] == true ) ? "1" : "0";

		PlayerPrefs.SetString( Const.PlayerPrefsKey.EventInfo, saveString );
		PlayerPrefs.Save();

	}

	// インベントリに所持しているアイテム保存情報の更新
	public static void SaveItemInfoProc()
	{

		// Joins each entry's digits in order; the loader reads back one character per entry.
		string saveString = itemInfo[0].ToString();
		for( int i = 1; i < itemInfo.Length; i++ )
			saveString += itemInfo[i].ToString();

		PlayerPrefs.SetString( Const.PlayerPrefsKey.ItemInfo, saveString );
		PlayerPrefs.Save();

	}

	public static void SaveItemTBLProc( int _TBLNo )
	{

		// Turns the zero-based slot index into a one-based key name; index 2 writes key "Item3".
		string keyString = "Item" + ( _TBLNo + 1 ).ToString();
		PlayerPrefs.SetInt( keyString, itemTBL[_TBLNo] );
		PlayerPrefs.Save();

	}

	/// <summary>
	/// Starts from clear black and tweens to opaque over _time seconds, blocking input from the
	/// start. Nothing clears raycastTarget here, so FadeIn must follow to unblock input.
	/// </summary>
	void FadeOut( float _time )
	{

		m_FadeImage.color = new Color32(0, 0, 0, 0);
		m_FadeImage.raycastTarget = true;


		DOTween.To
		(
			() => m_FadeImage.color, 
			color => m_FadeImage.color = color, 
			new Color32( 0, 0, 0, 255 ), 
			_time
		);


	}

	/// <summary>
	/// Tweens from the current color to clear, so it can follow FadeOut or a partial fade. Input is
	/// unblocked once the tween completes.
	/// </summary>
	void FadeIn( float _time )
	{

		DOTween.To
		(
			() => m_FadeImage.color, 
			color => m_FadeImage.color = color, 
			new Color32( 0, 0, 0, 0 ), 
			_time
		)
		.OnComplete(() =>
		{
			m_FadeImage.raycastTarget = false;

			return;
		});
	}



	/// <summary>
	/// Same pattern as FadeOut using the white flash image; input stays blocked until FlashIn
	/// completes.
	/// </summary>
	void FlashOut( float _time )
	{

		m_FlashImage.color = new Color32(255, 255, 255, 0);
		m_FlashImage.raycastTarget = true;


		DOTween.To
		(
			() => m_FlashImage.color, 
			color => m_FlashImage.color = color, 
			new Color32( 255, 255, 255, 255 ), 
			_time
		);


	}

	/// <summary>
	/// Tweens the white overlay from its current alpha to clear and unblocks input when done.
	/// </summary>
	void FlashIn( float _time )
	{

		DOTween.To
		(
			() => m_FlashImage.color, 
			color => m_FlashImage.color = color, 
			new Color32( 255, 255, 255, 0 ), 
			_time
		)
		.OnComplete(() =>
		{
			m_FlashImage.raycastTarget = false;

			return;
		});
	}



}
