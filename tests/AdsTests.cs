/*
 * Drives the title scene through HostLoop frames and checks the lines that the ad, store-link and
 * policy code prints, as Out returns them for each action. Most checks go through InOrder, which
 * needs the given fragments to appear in sequence, or through Urls, which keeps only the OpenURL
 * lines. Launch builds the scene, can make chosen ad components fail to load by clearing their
 * m_OnTest field, and runs the first frame, leaving the scene in a field that later steps use.
 * Timing is checked by running set spans of frames and then asserting what did or did not appear.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using EngineHost;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// Matches the line the OpenURL stub prints, "OpenURL: " followed by the address.
	/// </summary>
	const string DevPage = "OpenURL: https://play.google.com/store/apps/dev?id=DEVELOPER_ID";
	TitleScene scene;

	/// <summary>
	/// Each search starts just after the end of the previous match, so the parts must occur in the
	/// given order without overlapping. With text "a b a" and parts "b", "a", the second search
	/// starts at index 3 and finds the last "a". A miss fails the assertion and prints the whole
	/// text.
	/// </summary>
	static void InOrder(string text, params string[] parts)
	{
		int at = 0;
		foreach (string p in parts)
		{
			int i = text.IndexOf(p, at, StringComparison.Ordinal);
			Assert.True(i >= 0, "not found in order: " + p + "\n" + text);
			at = i + p.Length;
		}
	}

	/// <summary>
	/// Trimming each line also drops a trailing carriage return, so the comparison holds whatever
	/// line ending Console.WriteLine writes.
	/// </summary>
	static string[] Urls(string text)
	{
		return text.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("OpenURL")).ToArray();
	}

	/// <summary>The title scene through its first frame (InitAdProc); the ads given fail to load (no ad unit id).</summary>
	string Launch(params Type[] failing)
	{
		return Out(() =>
		{
			scene = TitleScene.Build();
			// The field is set before the first Step, so the failing components already read false
			// when their first load runs.
			foreach (Type t in failing) HostLoop.SetField(scene.ad.GetComponent(t), "m_OnTest", false);
			HostLoop.Step();
		});
	}

	[Theory]
	[InlineData(2280, "X=30 Y=50 IsIOSEasyPosition=False")]
	[InlineData(1920, "X=0 Y=0 IsIOSEasyPosition=True")]
	public void AdController_KeepsEveryAdLoadedAndBringsTheBannersBack(int height, string adgPlace)
	{
		Screen.SetResolution(1080, height, true);
		string launch = Launch();
		// These two InOrder calls are separate, so the SDK initialisation lines and the ad-load
		// lines may interleave in any way.
		InOrder(launch, "AppLovin Initialize", "MobileAds Initialize");
		InOrder(launch, "BannerView ca-app-pub-3940256099942544/6300978111 created, SmartBanner at Bottom", "LoadAd, loaded",
			"InterstitialAd ca-app-pub-3940256099942544/1033173712 LoadAd, loaded",
			"RewardBasedVideoAd ca-app-pub-3940256099942544/5224354917 LoadAd, loaded",
			"initADG AndroidLocationID= AdType=SP " + adgPlace + " Horizontal=CENTER Vertical=TOP");

		// The rewarded video, with a hint board already up (so DispHintBoard makes none).
		Build.Obj("HintBoard", null, "HintBoard");
		// While the video plays, the banner is destroyed and the ADG banner hidden; afterwards
		// both come back and a new rewarded video is loaded, which the IsLoaded check below relies
		// on.
		string shown = Out(() => scene.ad.ShowMovieAds());
		InOrder(shown, "BannerView ca-app-pub-3940256099942544/6300978111 Destroy", "hideADG",
			"RewardBasedVideoAd ca-app-pub-3940256099942544/5224354917 Show, started, rewarded and closed",
			"BannerView ca-app-pub-3940256099942544/6300978111 created", "LoadAd, loaded", "showADG",
			"RewardBasedVideoAd ca-app-pub-3940256099942544/5224354917 LoadAd, loaded");
		Assert.DoesNotContain("Error", shown);
		Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
		Assert.True(HostLoop.GetField<AudioSource>(scene.gameplay, "m_AudioSource").isPlaying);

		Assert.Contains("finishADG", Out(HostLoop.Quit));
	}

	[Fact]
	public void AdController_AFailedLoadIsRequestedAgainAfterSixtySecondsAndNotBefore()
	{
		string launch = Launch(typeof(AdmobBanner), typeof(AdmobInterstitial), typeof(AdmobRewardedVideo));
		// The failing ads have no unit id, which is why two spaces follow each ad type name.
		InOrder(launch, "BannerView  LoadAd failed", "InterstitialAd  LoadAd failed", "RewardBasedVideoAd  LoadAd failed");

		// 59.5 s of frames after the launch stay short of the sixty-second retry, so nothing is
		// reloaded; one more second crosses it. The banner and interstitial are destroyed before
		// they reload, while the rewarded video only reloads.
		Assert.DoesNotContain("LoadAd", Out(() => HostLoop.Run(59.5f, 0.5f)));
		InOrder(Out(() => HostLoop.Run(1f, 0.5f)), "BannerView  Destroy", "BannerView  LoadAd failed", "InterstitialAd  Destroy",
			"InterstitialAd  LoadAd failed", "RewardBasedVideoAd  LoadAd failed");
	}

	[Fact]
	public void MenuBoard_GoToTitleShowsTheInterstitialThenTheTitle()
	{
		Launch();
		scene.titleUI.SetActive(false);
		MenuBoard menu = Menu();

		string shown = Out(() => { menu.OnGoTitleButton(); HostLoop.Run(0.3f); });
		// The banner is hidden before the interstitial is shown, and only after it closes are the
		// interstitial and the banner loaded again.
		InOrder(shown, "hideADG", "InterstitialAd ca-app-pub-3940256099942544/1033173712 Show, opened and closed",
			"InterstitialAd ca-app-pub-3940256099942544/1033173712 Destroy", "LoadAd, loaded", "BannerView", "LoadAd, loaded", "showADG");
		Assert.DoesNotContain("Error", shown);
		Assert.True(HostLoop.GetField<AudioSource>(scene.gameplay, "m_AudioSource").isPlaying);
		// After 0.3 s the title is not shown yet ("none"); it becomes "Start" after the further
		// 0.5 s, by which time the menu board is destroyed.
		Assert.Equal("none", scene.TitleButton);

		HostLoop.Run(0.5f);
		Assert.Equal("Start", scene.TitleButton);
		Assert.True(menu == null);
	}

	[Theory]
	[InlineData(false)]	// release build, no interstitial loaded
	[InlineData(true)]	// debug build
	public void MenuBoard_GoToTitleWithNoAdShown(bool debug)
	{
		Debug.isDebugBuild = debug;
		// In a release build only the interstitial fails, so nothing can be shown; in a debug
		// build every ad loads, yet no ad is shown either.
		Launch(debug ? new Type[0] : new[] { typeof(AdmobInterstitial) });
		scene.titleUI.SetActive(false);
		MenuBoard menu = Menu();

		string tapped = Out(() => { menu.OnGoTitleButton(); HostLoop.Run(0.3f); });
		Assert.DoesNotContain("Show", tapped);
		Assert.DoesNotContain("hideADG", tapped);
		// A debug build reaches the title within 0.3 s, while the release path with no
		// interstitial still shows it only after the further 0.5 s.
		Assert.Equal(debug ? "Start" : "none", scene.TitleButton);

		HostLoop.Run(0.5f);
		Assert.Equal("Start", scene.TitleButton);
	}

	[Fact]
	public void MyAdsBannerButton_OpensThePageOfEveryFlagSetInOrder()
	{
		// Build.Add sets the three flags before Awake; the second button keeps every flag at its
		// default and opens nothing.
		MyAdsBannerButton some = Build.Add<MyAdsBannerButton>(Build.Obj("MyAdsBanner"), "m_onDango", true, "m_onCoffee", true, "m_onSnow", true);
		MyAdsBannerButton none = Build.Add<MyAdsBannerButton>(Build.Obj("MyAdsBanner"));

		Assert.Equal(new[] { "OpenURL: https://play.google.com/store/apps/details?id=com.example.escapegame.room2",
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.escapegame.snowglobe",
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.escapegame.kanmi.go" },
			Urls(Out(some.OnMyAdsBannerButton)));
		Assert.Empty(Urls(Out(none.OnMyAdsBannerButton)));
	}

	[Fact]
	public void BrarodexButton_OpensTheDeveloperPageOncePerTapAfterThePunch()
	{
		Launch();
		GameObject go = Build.Obj("BrarodexButton");
		Build.Obj("Image", go);
		BrarodexButton button = go.AddComponent<BrarodexButton>();

		// Two taps plus 0.1 s of frames open nothing yet; by 0.3 s one page has opened, so a
		// double tap counts once. A later single tap with 0.3 s of frames opens it again.
		Assert.Empty(Urls(Out(() => { button.OnBrarodexButton(); button.OnBrarodexButton(); HostLoop.Run(0.1f); })));
		Assert.Equal(new[] { DevPage }, Urls(Out(() => HostLoop.Run(0.2f))));
		Assert.Equal(new[] { DevPage }, Urls(Out(() => { button.OnBrarodexButton(); HostLoop.Run(0.3f); })));
	}

	[Theory]
	[InlineData(true)]	// the download ends first (it fails: no network here)
	[InlineData(false)]	// 3 s of frames pass first
	public void BrarodexBannerButton_ShowsAndOpensOnlyWhenTheDownloadEndsOrAfterThreeSeconds(bool downloadEnds)
	{
		GameObject go = Build.Obj("BrarodexBanner");
		RawImage image = go.AddComponent<RawImage>();
		BrarodexBannerButton button = go.AddComponent<BrarodexBannerButton>();
		// A zero-length frame runs Start without advancing time, so the three-second wait has not
		// begun when the image is checked hidden and the tap ignored.
		HostLoop.Step(0f);
		Assert.False(image.enabled);
		Assert.Empty(Urls(Out(button.OnBrarodexBannerButton)));

		if (downloadEnds)	// frames of no time, until the real GET ends (at most 20 s)
			for (int i = 0; i < 1000 && !image.enabled; i++) { Thread.Sleep(20); HostLoop.Step(0f); }
		else
			HostLoop.Run(3.1f);
		Assert.True(image.enabled);
		// In both branches no texture arrives, yet the banner is shown and a tap opens the
		// developer page.
		Assert.Null(image.texture);
		Assert.Equal(new[] { DevPage }, Urls(Out(button.OnBrarodexBannerButton)));
	}

	[Fact]
	public void PrivacyPolicyAndBGMCreditLinks_OpenTheirPages()
	{
		Launch();
		PrivacyPolicyButton privacy = Build.Add<PrivacyPolicyButton>(Build.Obj("PrivacyPolicyButton"));
		MenuBoard menu = Menu();

		Assert.Equal(new[] { "OpenURL: https://games.example/escape-games_privacy-policy",
			"OpenURL: https://games-maker.example/escape-games_privacy-policy", "OpenURL: https://dova-s.jp/bgm/play2627.html" },
			Urls(Out(() => { privacy.OnPrivacyPolicyButton(); menu.OnPrivacyPolicyButton(); menu.OnLinkBGMButton(); })));

		// Once another menu button is tapped, the BGM credit link is ignored.
		menu.OnCloseButton();
		Assert.Empty(Urls(Out(menu.OnLinkBGMButton)));
	}
}
