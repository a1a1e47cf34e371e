/*
 * Tests that setting up the room and starting or continuing a game restore the expected state.
 * Each test loads a room and seeds the static ApplicationController fields or PlayerPrefs that the
 * code under test reads. It then triggers SetRoom or a title button and asserts poses, visibility,
 * lamp colours, saved prefs and the current screen. That state is static and lives outside the
 * room, so each test sets what it needs before the triggering call. Tap gives every start path the
 * same shape: it registers screen 100 and lets the host loop run 0.3 after the button press.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

public class RoomTests : GameTest
{
	/// <summary>
	/// Z reads only the local z, so the five bead positions can be compared as one float array.
	/// </summary>
	static float Z(GameObject go) { return go.transform.localPosition.z; }

	[Fact]
	public void SetRoom_RestoresPosesLampsAndVisibilityFromTheFlags()
	{
		Room r = Room.Load();
		// The flags and the potAngo order are written after Load but before SetRoom, because
		// SetRoom is the call whose reading of them is being tested.
		foreach (int e in new[] { 6, 8, 41, 51, 53, 77 }) ApplicationController.eventInfo[e] = true;
		ApplicationController.potAngo = new[] { 1, 0, 3, 2, 4 };

		r.Rc.SendMessage("SetRoom");

		Assert.True(r["Yoshitsu/set_item_fune"].activeSelf);
		Assert.Equal(new Vector3(-12.1151f, 1.37f, 2.562f), r["Yoshitsu/yo_fune_dai_lockBarL"].transform.localPosition);
		Assert.Equal(1.3839f, r["Yoshitsu/yo_fune_dai_lockBarR"].transform.localPosition.y);
		Assert.True(r["Washitsu/wa_shoji_tobiraR/set_item_key_shoji"].activeSelf);
		Assert.Equal(-0.88f, Z(r["Washitsu/wa_shoji_tobiraR"]));
		Assert.True(r["KarakuriBeya/ka_haguruma_mato/set_item_kunai"].activeSelf);
		Assert.Equal(Vector3.zero, r["KarakuriBeya/ka_haguruma_mato"].transform.localPosition);
		// The middle bead is found through the "bidama" tag, not the room lookup; the other four
		// come from the room by name in the order listed.
		Assert.Equal(new[] { -7.6051f, -7.52835f, -7.451973f, -7.3709f, -7.2897f },
			new[] { Z(r["bidamaCha"]), Z(r["bidamaShiro"]), Z(GameObject.FindWithTag("bidama")), Z(r["bidamaKiro"]), Z(r["bidamaAka"]) });
		Assert.Equal((Color)new Color32(56, 255, 91, 255), r["KarakuriBeya/ka_gachagacha_lamp1"].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.Equal((Color)new Color32(255, 56, 56, 255), r["KarakuriBeya/ka_gachagacha_lamp2"].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.False(r["Washitsu/wa_door/wa_door_shikake_button"].activeSelf);
	}

	/// <summary>
	/// Tap registers screen 100 with 110 as its left neighbour, presses the start or continue
	/// button, and then runs the loop for 0.3, so the scene can switch before the asserts.
	/// </summary>
	static void Tap(Room r, bool continueGame)
	{
		Room.Screen<ScreenController>(100, "m_LeftScreenNo", 110);
		if (continueGame) Build.Add<LoadGameButton>(r.Scene.loadButton).OnLoadGameButton();
		else Build.Add<StartButton>(r.Scene.startButton).OnStartButton();
		HostLoop.Run(0.3f);
	}

	[Fact]
	public void NewGame_WithNoSaveMarksTheSaveAndStartsInTheRoomAtScreen100()
	{
		Room r = Room.Load();
		// staleCell is expected to be destroyed by the new game. Unity's overloaded == makes a
		// destroyed object compare equal to null, which the staleCell check relies on.
		GameObject staleCell = Build.Obj("Cell", r.ItemCells);
		Tap(r, false);

		Assert.Equal(Const.SaveGame.DATA_ARI, PlayerPrefs.GetInt("SaveGameOn"));
		Assert.True(ApplicationController.onNewGame);
		Assert.True(r.Scene.gameUI.activeSelf && !r.Scene.titleUI.activeSelf);
		Assert.Equal(new Vector3(-6.4758f, 0.9278f, -3.7988f), r["Yoshitsu/yo_tanaA"].transform.localPosition);
		Assert.Equal(100, ApplicationController.nowScreenNo);
		Assert.Equal("Screen100(Clone)", r.Shown.name);
		Assert.True(r.ItemSlot.activeSelf && staleCell == null);
		Assert.True(HostLoop.GetField<AudioSource>(r.Scene.gameplay, "m_AudioSource").isPlaying);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void NewGame_WithASaveAsks_OkDeletesTheProgressAndStarts_CloseKeepsIt(bool ok)
	{
		// This seeds an existing save. EventInfo is 100 characters with '1' at index 1, so event 1
		// loads as done, and Item1 is 3.
		PlayerPrefs.SetInt("SaveGameOn", 1);
		PlayerPrefs.SetString("EventInfo", "01" + new string('0', 98));
		PlayerPrefs.SetInt("Language", Const.Language.JAPANESE);
		PlayerPrefs.SetInt("Item1", 3);
		// The confirm board prefab has its buttons and texts wired by child name and is injected
		// into the scene UI, so pressing start shows it instead of starting at once.
		GameObject board = HostLoop.NewPrefab("Board/NewGameKakuninBoard");
		Room.Add<NewGameKakuninBoard>(board, "m_CheckButtonObj", "Ok", "m_CloseButtonObj", "Close", "m_Text1Obj", "T1",
			"m_Text2Obj", "T2", "m_ARTextImage1Obj", "A1", "m_ARTextImage2Obj", "A2");
		Room r = Room.Load();
		HostLoop.SetField(r.Scene.ui, "m_NewGameKakuninBoardPrefab", board);
		Tap(r, false);
		// Right after the tap, the board is the first one under canvasParent, the title UI is
		// still up and saveGameOn reads 1.
		NewGameKakuninBoard asked = r.Scene.canvasParent.GetComponentsInChildren<NewGameKakuninBoard>()[0];
		Assert.Equal(1, ApplicationController.saveGameOn);
		Assert.True(r.Scene.titleUI.activeSelf);

		if (ok) asked.OnCheckButton(); else asked.OnCloseButton();
		HostLoop.Run(0.3f);

		Assert.Equal(0, r.Scene.canvasParent.childCount);
		// Ok is expected to delete EventInfo and Item1, reset itemTBL[0] to 99 and enter screen
		// 100. Close keeps event 1 and item 3 and leaves the screen at 0. SaveGameOn, VersionNo
		// and Language read back as 1, 1 and Japanese in both cases.
		Assert.Equal(ok, !PlayerPrefs.HasKey("EventInfo") && !PlayerPrefs.HasKey("Item1"));
		Assert.Equal(!ok, ApplicationController.eventInfo[1]);
		Assert.Equal(ok ? 99 : 3, ApplicationController.itemTBL[0]);
		Assert.Equal(new[] { 1, 1, Const.Language.JAPANESE }, new[] { PlayerPrefs.GetInt("SaveGameOn"), PlayerPrefs.GetInt("VersionNo"), PlayerPrefs.GetInt("Language") });
		Assert.Equal(ok, r.Scene.gameUI.activeSelf);
		Assert.Equal(ok ? 100 : 0, ApplicationController.nowScreenNo);
	}

	[Fact]
	public void Continue_KeepsTheSavedProgressAndRestoresTheSameRoom()
	{
		PlayerPrefs.SetInt("SaveGameOn", 1);
		// EventInfo has '1' at index 10, so event 10 loads as done; ItemInfo begins "0002" and
		// Item1 is 3.
		PlayerPrefs.SetString("EventInfo", new string('0', 10) + "1" + new string('0', 89));
		PlayerPrefs.SetString("ItemInfo", "0002" + new string('0', 36));
		PlayerPrefs.SetInt("Item1", 3);
		Room r = Room.Load();

		Tap(r, true);

		Assert.False(ApplicationController.onNewGame);
		Assert.True(ApplicationController.eventInfo[10]);
		// The continued pose of yo_tanaA differs from the new-game pose checked in the other test.
		Assert.Equal(-5.4f, r["Yoshitsu/yo_tanaA"].transform.localPosition.x);
		Assert.Equal(Const.ItemInfo.GET_ITEM, ApplicationController.itemInfo[3]);
		// After continuing, itemInfo[3] is GET_ITEM, the saved ItemInfo string is rewritten to
		// begin "0001", and exactly one item cell is built.
		Assert.StartsWith("0001", PlayerPrefs.GetString("ItemInfo"));
		Assert.Equal(1, r.ItemCells.transform.childCount);
		Assert.Equal(100, ApplicationController.nowScreenNo);
		Assert.True(r.Scene.gameUI.activeSelf);
	}

	[Fact]
	public void SetRoom_SetsUpEveryDrawerAndDoorThatSharesATag()
	{
		Room r = Room.Load();
		ApplicationController.eventInfo[20] = true;
		GameObject[] parts = new GameObject[4];
		// Parts 0 and 1 share the Hikidashi2 tag and get drawer controllers; parts 2 and 3 share
		// Hiraki3 and get door controllers. All of them open on event 20, which is set.
		for (int i = 0; i < 4; i++) parts[i] = Build.Obj("Part" + i, r.Rc.gameObject, i < 2 ? "Hikidashi2" : "Hiraki3");
		for (int i = 0; i < 2; i++)
		{
			Build.Add<HikidashiController>(parts[i], "m_MoveDistance", 0.5f, "m_OnOpenEvent", true, "m_EventNo", 20);
			Build.Add<HirakiController>(parts[i + 2], "m_Hiraki1Obj", parts[i + 2], "m_OpenAngle1", new Vector3(0, 90, 0), "m_OnOpenEvent", true, "m_EventNo", 20);
		}

		r.Rc.SendMessage("SetRoom");

		// Both drawers must be moved 0.5 along x and both doors turned 90 about y, so SetRoom must
		// not stop at the first object of a tag.
		Assert.All(parts.Take(2), d => Assert.Equal(0.5f, d.transform.localPosition.x));
		Assert.All(parts.Skip(2), d => Assert.Equal(Quaternion.Euler(0, 90, 0), d.transform.localRotation));
	}
}
