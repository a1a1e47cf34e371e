/*
 * Checks title-scene start-up: saved PlayerPrefs values are loaded into ApplicationController's
 * statics and reflected in the audio mixer and title UI, while with no save the defaults are used
 * and the version is written. Each save is written and flushed before HostLoop.Reset reloads the
 * prefs file, and TitleScene.Build then runs start-up over the frame loop. Further cases raise a
 * stored version to the lowest accepted one and choose an aspect flag from the screen resolution.
 */
using EngineHost;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void Launch_LoadsTheSaveIntoTheStaticsAndShowsContinue()
	{
		PlayerPrefs.SetInt("VersionNo", 1);
		PlayerPrefs.SetInt("Language", Const.Language.JAPANESE);
		PlayerPrefs.SetInt("SoundOn", Const.Sound.SOUND_OFF);
		PlayerPrefs.SetFloat("MusicVolume", 0.3f);
		PlayerPrefs.SetFloat("EffectVolume", 0.5f);
		PlayerPrefs.SetInt("SaveGameOn", Const.SaveGame.DATA_ARI);
		// Characters 1 and 3 are '1', so events 1 and 3 are set and event 2 is not.
		PlayerPrefs.SetString("EventInfo", "0101" + new string('0', 96));
		PlayerPrefs.SetString("ItemInfo", "1" + new string('0', 39));
		// Item1 = 0 puts item 0 in the first slot; no Item2 key is written.
		PlayerPrefs.SetInt("Item1", 0);
		PlayerPrefs.Save();
		// Reloads the flushed file so start-up reads the values as a saved game.
		HostLoop.Reset(PrefsFile);

		TitleScene scene = TitleScene.Build();
		HostLoop.Run(1f);

		Assert.Equal(Const.Language.JAPANESE, ApplicationController.language);
		Assert.Equal(Const.Sound.SOUND_OFF, ApplicationController.soundOn);
		Assert.True(ApplicationController.eventInfo[1] && ApplicationController.eventInfo[3] && !ApplicationController.eventInfo[2]);
		Assert.Equal(Const.ItemInfo.GET_ITEM, ApplicationController.itemInfo[0]);
		// Slot 0 gets item 0 from Item1; slot 1 had no key and reads 99.
		Assert.Equal(new[] { 0, 99 }, new[] { ApplicationController.itemTBL[0], ApplicationController.itemTBL[1] });
		float master, music, effect;
		Assert.True(scene.mixer.GetFloat("masterVol", out master));
		Assert.Equal(-80f, master);
		scene.mixer.GetFloat("MusicVolume", out music);
		scene.mixer.GetFloat("EffectVolume", out effect);
		// Both values fit -80 plus 80 times the saved volume: 0.3 gives -56 and 0.5 gives -40.
		Assert.Equal(-56f, music, 3);
		Assert.Equal(-40f, effect, 3);
		Assert.Equal("Continue", scene.TitleButton);
		Assert.True(scene.titleJPN.activeSelf);
		Assert.False(scene.titleENG.activeSelf);
		Assert.True(scene.moveButton.activeSelf);
		Assert.False(scene.gameUI.activeSelf);
	}

	[Fact]
	public void Launch_WithNoSaveFallsBackToTheDefaultsAndSavesTheVersion()
	{
		// No language is saved, so a French system language is expected to become FRENCH.
		Application.systemLanguage = SystemLanguage.French;

		TitleScene scene = TitleScene.Build(setVersionNo: 3);
		HostLoop.Run(1f);

		Assert.Equal(Const.Language.FRENCH, ApplicationController.language);
		Assert.Equal(Const.Sound.SOUND_ON, ApplicationController.soundOn);
		Assert.Equal(1f, ApplicationController.musicVolume);
		Assert.Equal(1f, ApplicationController.effectVolume);
		Assert.Equal(Const.SaveGame.DATA_NASHI, ApplicationController.saveGameOn);
		Assert.All(ApplicationController.itemTBL, slot => Assert.Equal(99, slot));
		Assert.Equal(3, PlayerPrefs.GetInt("VersionNo"));
		float master;
		// With sound on, start-up is asserted to leave masterVol unset.
		Assert.False(scene.mixer.GetFloat("masterVol", out master));
		Assert.Equal("Start", scene.TitleButton);
		Assert.False(scene.moveButton.activeSelf);
		Assert.True(scene.titleENG.activeSelf);
	}

	/// <summary>
	/// A stored version below setVersionNo is raised to it (2 becomes 5); one above is kept (7
	/// stays 7).
	/// </summary>
	[Theory]
	[InlineData(2, 5, 5)]
	[InlineData(7, 5, 7)]
	public void Launch_RaisesAStoredVersionBelowTheLowestAccepted(int stored, int setVersionNo, int expected)
	{
		PlayerPrefs.SetInt("VersionNo", stored);

		TitleScene.Build(setVersionNo);
		HostLoop.Step();

		Assert.Equal(expected, ApplicationController.versionNo);
		Assert.Equal(expected, PlayerPrefs.GetInt("VersionNo"));
	}

	[Theory]
	[InlineData(1536, 2048, true, false, false)]
	[InlineData(1080, 1920, false, false, false)]
	[InlineData(1080, 2160, false, false, true)]
	[InlineData(1080, 2280, false, true, false)]
	public void Launch_SetsTheAspectFlagOfTheNearestRatio(int width, int height, bool is34, bool is919, bool is12)
	{
		// 1536x2048 is 3:4, 1080x1920 is 9:16 and sets no flag, 1080x2160 is 1:2, and 1080x2280 is
		// 9:19.
		Screen.SetResolution(width, height, true);

		TitleScene.Build();
		HostLoop.Step();

		Assert.Equal(new[] { is34, is919, is12 },
			new[] { ApplicationController.onAspect34, ApplicationController.onAspect919, ApplicationController.onAspect12 });
	}
}
