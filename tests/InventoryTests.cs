/*
 * The inventory as the game scene joins it: the shared room (tests/RoomFixture.cs) with
 * an ItemCell prefab and one sprite per item ("itemN") on its ItemController, the zoom item and memo
 * board prefabs, and one pick-up object (KEY1) and one placed object (event 40) in the room.
 */
using System;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using AC = ApplicationController;

/// <summary>
/// Each test starts from a fresh room built by the constructor. Item and event state is set by
/// writing the ApplicationController statics (itemInfo, itemTBL, eventInfo) directly. Results are
/// read back from those statics and from PlayerPrefs strings, where the character at an item or
/// event number holds its saved state.
/// </summary>
public class InventoryTests : GameTest
{
	/// <summary>
	/// Aliases for the item numbers and itemInfo states the assertions compare against; the
	/// ItemCell test shows GET saved as '1' and SELECT as '2'.
	/// </summary>
	static readonly int KEY1 = Const.Item.KEY1, KEY2 = Const.Item.KEY2, GET = Const.ItemInfo.GET_ITEM,
		SELECT = Const.ItemInfo.SELECT_ITEM, DELETE = Const.ItemInfo.DELETE_ITEM;

	readonly TitleScene scene;
	/// <summary>
	/// content is the parent of the ItemCell instances, so its child order is slot order; pickUp
	/// and placed are the room objects the get and set buttons are expected to toggle.
	/// </summary>
	readonly GameObject content, pickUp, placed;
	/// <summary>
	/// The AudioMixerController's own source, which Sound reads to tell which effect clip is
	/// playing.
	/// </summary>
	readonly AudioSource effects;

	/// <summary>
	/// Fills private fields by name on the room's controllers so the cells, zoom boards and sounds
	/// the tests read back are built from these prefabs and clips.
	/// </summary>
	public InventoryTests()
	{
		Room room = Room.Load();
		scene = room.Scene;
		scene.gameUI.SetActive(true);	// in play, where the item slot shows
		content = room.ItemCells;
		// Forty sprites named by index, so a slot or board showing "itemN" shows sprite N; the
		// assertions compare these names instead of images.
		Sprite[] sprites = Enumerable.Range(0, 40).Select(i => new Sprite { name = "item" + i }).ToArray();
		GameObject cell = HostLoop.NewPrefab("ItemCell");
		cell.tag = "ItemCell";
		// The cell's image and frame are wired by field name; Framed and Shown read the same
		// fields back.
		Build.Add<ItemCell>(cell, "m_ItemImage", Build.Obj("ItemImage", cell).AddComponent<Image>(), "m_FrameImageObj", Build.Obj("FrameImage", cell));
		HostLoop.SetField(room.Items, "m_ItemCellPrefab", cell);
		HostLoop.SetField(room.Items, "m_ItemSprite", sprites);

		GameObject board = HostLoop.NewPrefab("ZoomItemBoard");
		board.tag = "ZoomItemBoard";
		Build.Add<ZoomItemBoard>(board, "m_ItemImage", Build.Obj("ItemImage", board).AddComponent<Image>(), "m_CloseImageObj", Build.Obj("CloseImage", board));
		GameObject memo = HostLoop.NewPrefab("ZoomMemoBoard");
		Build.Obj("Image", Build.Obj("CloseButton", memo));
		// The memo board prefab itself carries event 50, which the DispMemoButton test expects to
		// be saved.
		Build.Add<ZoomMemoBoard>(memo, "m_OnEvent", true, "m_EventNo", 50);
		HostLoop.SetField(scene.ui, "m_ZoomItemBoardPrefab", board);
		HostLoop.SetField(scene.ui, "m_ZoomMemoBoardPrefab", memo);

		// Each clip is named after its sound, so Sound can report which effect played as a plain
		// string.
		foreach (string clip in new[] { "LockKey", "UnlockKey", "OpenMemo" })
			HostLoop.SetField(scene.audioMixerController, "m_" + clip + "Sound", new AudioClip { name = clip });
		effects = HostLoop.GetField<AudioSource>(scene.audioMixerController, "m_AudioSource");

		// One pick-up object (KEY1) and one placed object (event 40) in the room.
		pickUp = Build.Obj("get_item_key1", room.Rc.gameObject);
		placed = Build.Obj("set_item", room.Rc.gameObject);
		placed.SetActive(false);
		GameObject[] getItems = new GameObject[40];	// one per item number, as the scene sizes it
		// Only KEY1 has a pick-up object; every other entry stays null.
		getItems[KEY1] = pickUp;
		HostLoop.SetField(room.Rc, "m_GetItemObj", getItems);
		// The placed object is bound to event 40, the m_EventNo the SetItemButton tests use, and
		// starts inactive so its activation can be asserted.
		HostLoop.SetField(room.Rc, "setItemInfo", new[] { new RoomController.SetItemInfo { eventNo = 40, setItemObj = placed } });
	}

	/// <summary>The items held, one slot each as a saved game restores them (UIController.DispGamePlay).</summary>
	void Hold(params int[] itemNos)
	{
		// Slot i gets the i-th argument, so Hold(KEY1, KEY2) puts KEY1 in slot 0 and KEY2 in slot
		// 1; the statics must be written before InitItemProc reads them.
		for (int i = 0; i < itemNos.Length; i++)
		{
			AC.itemInfo[itemNos[i]] = GET;
			AC.itemTBL[i] = itemNos[i];
		}
		// The Step lets the frame loop finish building the cells before a test reads or taps them.
		GameObject.FindWithTag("ItemController").SendMessage("InitItemProc");
		HostLoop.Step();
	}

	/// <summary>
	/// Child index equals slot index, so Cell(0) is the first held item.
	/// </summary>
	ItemCell Cell(int slot) { return content.transform.GetChild(slot).GetComponent<ItemCell>(); }
	void Tap(int slot) { Cell(slot).OnItemButton(); }
	bool Framed(int slot) { return HostLoop.GetField<GameObject>(Cell(slot), "m_FrameImageObj").activeSelf; }

	/// <summary>The sprites the slots show, in order.</summary>
	string Shown()
	{
		// Joins sprite names in child order; with no cells the result is an empty string, which
		// the use-up tests expect.
		return string.Join(",", content.GetComponentsInChildren<ItemCell>().Select(c => HostLoop.GetField<Image>(c, "m_ItemImage").sprite.name));
	}

	/// <summary>
	/// Null while no zoom board exists, which the guard test asserts.
	/// </summary>
	GameObject Board { get { return GameObject.FindWithTag("ZoomItemBoard"); } }
	string Zoomed { get { return Board.transform.Find("ItemImage").GetComponent<Image>().sprite.name; } }
	/// <summary>
	/// Null unless a clip is both set and playing, so a case expecting no sound passes whether the
	/// source is stopped or has no clip.
	/// </summary>
	string Sound { get { return effects.isPlaying && effects.clip != null ? effects.clip.name : null; } }
	bool GameButtonsShown { get { return HostLoop.GetField<GameObject>(scene.ui, "m_GameButtonGroupObj").activeSelf; } }
	/// <summary>
	/// The one character at index no of the saved string; throws if the key was never saved and so
	/// reads as empty.
	/// </summary>
	static char Saved(string key, int no) { return PlayerPrefs.GetString(key)[no]; }

	/// <summary>Holds the items, zooms the first, selects the second if any, and taps the zoomed image.</summary>
	void TapTheZoomed(params int[] itemNos)
	{
		Hold(itemNos);
		// The first tap selects slot 0 and the second zooms it; a later tap on slot 1 selects the
		// second item while the board stays open, so the board's OnItemButton sees a zoomed and a
		// selected item.
		Tap(0);
		Tap(0);
		if (itemNos.Length > 1) Tap(1);
		Board.GetComponent<ZoomItemBoard>().OnItemButton();
		HostLoop.Step();
	}

	/// <summary>
	/// Registers a prefab under Screen/Screen + no, so a move to that screen number has something
	/// to instantiate.
	/// </summary>
	void ScreenPrefab(int no) { HostLoop.NewPrefab("Screen/Screen" + no); }

	[Fact]
	public void GetItemButton_SavesTheItemInTheNextSlotHidesThePickUpAndZooms()
	{
		// KI_PARTS1 already fills slot 0, so the new key is expected in the next slot, saved under
		// Item2.
		Hold(Const.Item.KI_PARTS1);

		Build.Add<GetItemButton>(Build.Obj("GetItemButton"), "m_ItemNo", KEY1).OnGetItemButton();
		HostLoop.Step();

		Assert.Equal(GET, AC.itemInfo[KEY1]);
		Assert.Equal('1', Saved("ItemInfo", KEY1));
		Assert.Equal(KEY1, PlayerPrefs.GetInt("Item2"));
		Assert.Equal("item1,item5", Shown());
		Assert.False(pickUp.activeSelf);
		Assert.Equal("item5", Zoomed);
		// The pick-up sound is asserted on the ItemController's own AudioSource, not the mixer's.
		Assert.True(GameObject.FindWithTag("ItemController").GetComponent<AudioSource>().isPlaying);
	}

	/// <summary>
	/// Each case turns on exactly one guard while the rest stay in a passing state, so each guard
	/// alone must stop the pick-up.
	/// </summary>
	[Theory]
	[InlineData("moveLock")]
	[InlineData("held")]
	[InlineData("useItemNotSelected")]
	[InlineData("endEventNotSeen")]
	[InlineData("notGetEventSeen")]
	public void GetItemButton_DoesNothingWhileAGuardHolds(string guard)
	{
		Hold(KEY2);
		AC.onMoveLock = guard == "moveLock";
		if (guard == "held") AC.itemInfo[KEY1] = Const.ItemInfo.PUT_ITEM;
		// Event 11 is set in every case, so it blocks only when m_OnNotGetEvent is on.
		AC.eventInfo[11] = true;

		Build.Add<GetItemButton>(Build.Obj("GetItemButton"), "m_ItemNo", KEY1, "m_OnUseItem", guard == "useItemNotSelected", "m_UseItemNo", KEY2,
			"m_OnEndEvent", guard == "endEventNotSeen", "m_EndEventNo", 10, "m_OnNotGetEvent", guard == "notGetEventSeen", "m_NotGetEventNo", 11).OnGetItemButton();
		HostLoop.Step();

		Assert.True(pickUp.activeSelf);
		Assert.Equal("item6", Shown());
		Assert.Null(Board);
		// No ItemInfo key means nothing was saved; Hold writes only the statics.
		Assert.False(PlayerPrefs.HasKey("ItemInfo"));
	}

	[Fact]
	public void GetItemButton_WithItsConditionsMetUsesUpTheSelectedItemSavesTheEventAndSends()
	{
		Hold(KEY2);
		Tap(0);
		// KEY2 is selected, end event 10 is seen and not-get event 11 is unset, so all three
		// conditions pass.
		AC.eventInfo[10] = true;

		Build.Add<GetItemButton>(Build.Obj("GetItemButton"), "m_ItemNo", KEY1, "m_OnUseItem", true, "m_UseItemNo", KEY2, "m_OnEndEvent", true, "m_EndEventNo", 10,
			"m_OnNotGetEvent", true, "m_NotGetEventNo", 11, "m_OnEvent", true, "m_EventNo", 12,
			"m_OnSendMessage", true, "m_SendMessageTag", "PanelWall", "m_SendMessage", "UnDispMoveButton").OnGetItemButton();
		HostLoop.Step();

		// Taking KEY1 uses up the selected KEY2, leaving KEY1 as the only sprite shown.
		Assert.Equal(new[] { GET, DELETE }, new[] { AC.itemInfo[KEY1], AC.itemInfo[KEY2] });
		Assert.Equal("item5", Shown());
		Assert.Equal('1', Saved("EventInfo", 12));
		Assert.True(AC.onMoveLock);
	}

	[Fact]
	public void GetItem_Coffee4koFillsFourSlotsWithTheCups()
	{
		// Starts from an empty inventory; the single COFFEE_4KO pickup is expected to fill four
		// slots with the cups while the board zooms sprite 31.
		GameObject.FindWithTag("ItemController").SendMessage("GetItem", Const.Item.COFFEE_4KO);
		HostLoop.Step();

		Assert.Equal("item12,item13,item14,item15", Shown());
		Assert.All(new[] { 31, 12, 13, 14, 15 }, no => Assert.Equal('1', Saved("ItemInfo", no)));
		Assert.Equal(Const.Item.COFFEE4, PlayerPrefs.GetInt("Item4"));
		Assert.Equal("item31", Zoomed);
	}

	[Fact]
	public void GetItem_CoinsShareOneCellWhoseImageFollowsTheCount()
	{
		// Three separate pickups with Shown read after each, so the one cell's sprite can be
		// tracked as the coin count rises from 1 to 3.
		string[] shown = new[] { Const.Item.COIN1, Const.Item.COIN2, Const.Item.COIN3 }.Select(coin =>
		{
			GameObject.FindWithTag("ItemController").SendMessage("GetItem", coin);
			HostLoop.Step();
			return Shown();
		}).ToArray();

		Assert.Equal(new[] { "item33", "item34", "item35" }, shown);
		Assert.Equal(3, PlayerPrefs.GetInt(Const.PlayerPrefsKey.CoinCount));
		// All coins share slot 1 under the single COIN number.
		Assert.Equal(Const.Item.COIN, PlayerPrefs.GetInt("Item1"));
		Assert.All(new[] { 16, 17, 18, 32 }, no => Assert.Equal('1', Saved("ItemInfo", no)));
	}

	[Fact]
	public void ItemCell_FirstTapSelectsSecondTapZoomsAndClosingReturnsToGet()
	{
		Hold(KEY1, KEY2);

		Tap(0);
		Tap(1);
		Assert.Equal(new[] { false, true }, new[] { Framed(0), Framed(1) });
		Assert.Equal(new[] { GET, SELECT }, new[] { AC.itemInfo[KEY1], AC.itemInfo[KEY2] });
		// The selection is saved at once, before any zoom.
		Assert.Equal('2', Saved("ItemInfo", KEY2));

		// Tapping the already selected cell zooms it and hides the game button group.
		Tap(1);
		HostLoop.Step();
		Assert.Equal(Const.ItemInfo.ZOOM_ITEM, AC.itemInfo[KEY2]);
		Assert.Equal("item6", Zoomed);
		Assert.False(GameButtonsShown);

		Board.GetComponent<ZoomItemBoard>().OnCloseButton();
		// Half a second of frames lets the close run through until the board is destroyed.
		HostLoop.Run(0.5f);
		Assert.Null(Board);
		// Closing returns KEY2 to '1' (got) and clears its frame.
		Assert.Equal('1', Saved("ItemInfo", KEY2));
		Assert.False(Framed(1));
		Assert.True(GameButtonsShown);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void ItemCell_IgnoresTapsWhileLocked(bool moveLock, bool timeLineLock)
	{
		Hold(KEY1);
		// Each case sets one lock alone; either is enough to leave the item unselected.
		AC.onMoveLock = moveLock;
		AC.onTimeLineLock = timeLineLock;

		Tap(0);

		Assert.Equal(GET, AC.itemInfo[KEY1]);
		Assert.False(Framed(0));
	}

	[Fact]
	public void ZoomItemBoard_CombinesTheZoomedAndTheSelectedWoodParts()
	{
		// KI_PARTS1 is zoomed and KI_PARTS2 selected; tapping the zoomed image combines them and
		// saves event 3.
		TapTheZoomed(Const.Item.KI_PARTS1, Const.Item.KI_PARTS2);

		Assert.Equal("991", PlayerPrefs.GetString("ItemInfo").Substring(1, 3));	// KI_PARTS1, KI_PARTS2, KI_PARTS
		Assert.Equal('1', Saved("EventInfo", 3));
		Assert.Equal("item3", Shown());
		Assert.Equal("item3", Zoomed);
	}

	[Fact]
	public void ZoomItemBoard_OpensTheBookWithTheSelectedKeyAfterItsSound()
	{
		TapTheZoomed(Const.Item.BOOK, Const.Item.BOOK_KEY);
		Assert.Equal("item7", Shown());
		// Right after the tap the book is not yet open; event 20 is set only after the one-second
		// run.
		Assert.False(AC.eventInfo[20]);

		HostLoop.Run(1f);
		// Events 20 and 21 are both saved once the delay has passed.
		Assert.Equal("11", PlayerPrefs.GetString("EventInfo").Substring(20, 2));
		Assert.Equal(Const.Item.BOOK_UNLOCK, PlayerPrefs.GetInt("Item1"));
		Assert.Equal("item8", Shown());
		Assert.Equal("item8", Zoomed);

		// Tapping the unlocked book's zoomed image again moves the board on to sprite 37, without
		// a Step.
		Board.GetComponent<ZoomItemBoard>().OnItemButton();
		Assert.Equal("item37", Zoomed);
	}

	/// <summary>
	/// Each row gives the item, the event saved on opening, the item number written to Item1, and
	/// the expected slot and zoom sprites.
	/// </summary>
	[Theory]
	[InlineData(11, 87, 30, "item30", "item30")]	// COFFEE_MAME
	[InlineData(29, 93, 36, "item36", "item36")]	// MEMO
	[InlineData(27, 82, 28, "item28,item29", "item29")]	// CAPSULE: the memo inside is picked up
	public void ZoomItemBoard_OpensAnItemInItsSlot(int item, int eventNo, int opened, string shown, string zoomed)
	{
		TapTheZoomed(item);

		Assert.Equal('1', Saved("EventInfo", eventNo));
		// The opened item is saved as '9' and its slot is taken by the opened form.
		Assert.Equal('9', Saved("ItemInfo", item));
		Assert.Equal(opened, PlayerPrefs.GetInt("Item1"));
		Assert.Equal(shown, Shown());
		Assert.Equal(zoomed, Zoomed);
	}

	[Fact]
	public void UseItemButton_UsesTheSelectedItemAndMovesAfterTheDelay()
	{
		Hold(KEY1);
		Tap(0);
		ScreenPrefab(510);

		Build.Add<UseItemButton>(Build.Obj("UseItemButton"), "m_ItemNo", KEY1, "m_OnEvent", true, "m_EventNo", 30,
			"m_OnSendMessage", true, "m_SendMessageTag", "PanelWall", "m_SendMessage", "UnDispMoveButton",
			"m_OnMoveScreen", true, "m_MoveScreenNo", 510, "m_MoveScreenDelayTime", 1f,
			"m_OnUseItemSound", true, "m_UseItemSoundName", "PlayUnlockKeySound").OnUseItemButton();
		HostLoop.Step();

		// KEY1 is gone and saved as '9' at once, while the screen number is still 0 before the
		// delay.
		Assert.Equal("", Shown());
		Assert.Equal('9', Saved("ItemInfo", KEY1));
		Assert.Equal('1', Saved("EventInfo", 30));
		Assert.True(AC.onMoveLock);
		Assert.Equal("UnlockKey", Sound);
		Assert.Equal(0, AC.nowScreenNo);
		// After the one-second m_MoveScreenDelayTime the screen is 510 and one panel wall instance
		// exists under the canvas parent.
		HostLoop.Run(1f);
		Assert.Equal(510, AC.nowScreenNo);
		Assert.Equal(1, scene.panelWallCanvasParent.childCount);
	}

	/// <summary>
	/// Without a change the slot empties and Item1 reads 99; with m_ChangeItem the slot takes KEY2,
	/// got but not selected.
	/// </summary>
	[Theory]
	[InlineData(false, "")]
	[InlineData(true, "item6")]
	public void SetItemButton_PlacesTheSelectedItemOrChangesItAndMoves(bool change, string shown)
	{
		Hold(KEY1);
		Tap(0);
		ScreenPrefab(520);

		Build.Add<SetItemButton>(Build.Obj("SetItemButton"), "m_ItemNo", KEY1, "m_EventNo", 40, "m_OnMoveScreen", true,
			"m_MoveScreenNo", 520, "m_DelayTime", 0.5f, "m_ChangeItem", change, "m_ChangeItemNo", KEY2).OnSetItemButton();
		HostLoop.Step();

		Assert.Equal(shown, Shown());
		Assert.Equal('9', Saved("ItemInfo", KEY1));
		// 99 is the value an empty slot is saved with, as the LaunchTests default itemTBL also
		// shows.
		Assert.Equal(change ? KEY2 : 99, PlayerPrefs.GetInt("Item1"));
		Assert.Equal(change ? '1' : '0', Saved("ItemInfo", KEY2));
		if (change) Assert.False(Framed(0));
		Assert.Equal('1', Saved("EventInfo", 40));
		Assert.True(placed.activeSelf);
		Assert.True(AC.onMoveLock);
		HostLoop.Run(0.5f);
		Assert.Equal(520, AC.nowScreenNo);
	}

	[Fact]
	public void UseKeyButton_UnlocksWithTheSelectedKeyAndMovesAfterHalfASecond()
	{
		Hold(KEY1);
		Tap(0);
		ScreenPrefab(530);

		// No delay field is set here, yet the move to 530 is asserted only after half a second.
		Build.Add<UseKeyButton>(Build.Obj("UseKeyButton"), "m_ItemKeyNo", KEY1, "m_UnlockEventNo", 31, "m_UnlockScreenNo", 530, "m_OnSound", true).OnUseKeyButton();
		HostLoop.Step();

		Assert.Equal("UnlockKey", Sound);
		Assert.Equal('1', Saved("EventInfo", 31));
		Assert.Equal("", Shown());
		Assert.True(AC.onMoveLock);
		HostLoop.Run(0.5f);
		Assert.Equal(530, AC.nowScreenNo);
	}

	/// <summary>
	/// The first three rows select KEY2 instead of KEY1; the last two select KEY1 but give
	/// SetItemButton event 0, or event 41, which is already set.
	/// </summary>
	[Theory]
	[InlineData("UseItemButton", 6, 30, "LockKey")]
	[InlineData("UseKeyButton", 6, 30, "LockKey")]
	[InlineData("SetItemButton", 6, 40, null)]
	[InlineData("SetItemButton", 5, 0, null)]	// no event number: the button is off
	[InlineData("SetItemButton", 5, 41, null)]	// its event is done: placed once only
	public void WithoutTheRightItemSelectedNothingIsUsedOrSaved(string button, int selected, int eventNo, string sound)
	{
		Hold(KEY1, KEY2);
		// selected minus KEY1 gives slot 0 for KEY1 and slot 1 for KEY2, the two items Hold just
		// placed.
		Tap(selected - KEY1);
		AC.eventInfo[41] = true;
		GameObject go = Build.Obj(button);

		if (button == "UseItemButton")
			Build.Add<UseItemButton>(go, "m_ItemNo", KEY1, "m_OnEvent", true, "m_EventNo", eventNo, "m_OnLockSound", true).OnUseItemButton();
		else if (button == "UseKeyButton")
			Build.Add<UseKeyButton>(go, "m_ItemKeyNo", KEY1, "m_UnlockEventNo", eventNo).OnUseKeyButton();
		else
			Build.Add<SetItemButton>(go, "m_ItemNo", KEY1, "m_EventNo", eventNo).OnSetItemButton();
		HostLoop.Step();

		// On a wrong item, the UseItem and UseKey buttons play the lock sound, and SetItemButton
		// plays none.
		Assert.Equal(sound, Sound);
		Assert.Equal("item5,item6", Shown());
		Assert.False(PlayerPrefs.HasKey("EventInfo"));
		Assert.False(placed.activeSelf);
	}

	[Fact]
	public void DispMemoButton_ShowsTheMemoBoardSavesItsEventAndCloses()
	{
		// The button has no fields set; the memo board prefab supplies event 50.
		Build.Add<DispMemoButton>(Build.Obj("DispMemoButton")).OnDispMemoButton();
		HostLoop.Step();

		GameObject memo = scene.itemCanvasParent.GetChild(0).gameObject;
		Assert.Equal("OpenMemo", Sound);
		Assert.Equal('1', Saved("EventInfo", 50));
		Assert.False(GameButtonsShown);

		memo.GetComponent<ZoomMemoBoard>().OnCloseButton();
		HostLoop.Run(0.5f);
		// Unity's overloaded == reports a destroyed object as null, which Assert.Null would not.
		Assert.True(memo == null);
		Assert.True(GameButtonsShown);
	}

	[Fact]
	public void ItemImage_ShowsItsItemAndAutoDispItemImageHidesOnceTheItemIsHeld()
	{
		// KEY2 is held and KEY1 is not, so one AutoDispItemImage hides and the other stays.
		AC.itemInfo[KEY2] = GET;
		GameObject image = Build.Obj("ItemImage"), held = Build.Obj("Held"), notHeld = Build.Obj("NotHeld");
		image.AddComponent<Image>();
		Build.Add<ItemImage>(image, "m_ItemNo", KEY1);
		Build.Add<AutoDispItemImage>(held, "m_ItemNo", KEY2);
		Build.Add<AutoDispItemImage>(notHeld, "m_ItemNo", KEY1);

		HostLoop.Step();

		// ItemImage shows KEY1's sprite even though KEY1 is not held.
		Assert.Equal("item5", image.GetComponent<Image>().sprite.name);
		Assert.False(held.activeSelf);
		Assert.True(notHeld.activeSelf);
	}
}
