/*
 * Dial and button lock puzzles. Each puzzle sits on a screen under the panel wall with its
 * GrpButtonObj; its pieces are built under the tagged object its Inspector strings name. The
 * title scene gives the UIController (with a lock image), the AudioMixerController and the
 * PanelWall; the screen the puzzle moves to after unlocking is an empty prefab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests each dial and button lock puzzle on a fresh title scene by pressing its buttons through
/// SendMessage, then checks whether OK refuses or opens. A refusal plays the lock sound and saves
/// nothing; an opening shows the open-lock sprite, saves the flag and moves to another screen. The
/// constructor wires the lock image and the sounds that the checks compare by reference. Puzzle
/// picks the pieces and Inspector fields by type name, adds the component and sends MoveEnd. Press,
/// AssertLocked and AssertUnlocked then drive the puzzle and check the result. Piece reads the
/// group that the last Pieces call built, so Pieces must run first.
/// </summary>
public class DialAndButtonLockTests : GameTest
{
	/// <summary>
	/// Event is the flag a puzzle saves on opening; AssertUnlocked reads it as character 40 of the
	/// saved "EventInfo" string. Hint is the flag that the hint theory sets. Screen is the screen
	/// moved to after opening.
	/// </summary>
	const int Event = 40, Hint = 41, Screen = 130;

	readonly TitleScene scene;
	readonly GameObject room;
	readonly Image lockImage;
	/// <summary>
	/// AssertUnlocked compares the lock image's sprite by reference, so it has to be this instance.
	/// </summary>
	readonly Sprite unlocked = new Sprite();
	/// <summary>
	/// AssertLocked checks by reference that a refused OK put this clip on the effects source.
	/// </summary>
	readonly AudioClip lockSound = new AudioClip();
	readonly AudioSource sound;
	/// <summary>
	/// Twelve distinct sprites let the RomanSuji4 test tell by reference which numeral each image
	/// shows. Value v shows numerals[v - 1], so the code {1, 12, 3, 2} shows numerals 0, 11, 2 and
	/// 1.
	/// </summary>
	readonly Sprite[] numerals = Enumerable.Range(0, 12).Select(i => new Sprite()).ToArray();
	/// <summary>
	/// Each Pieces call replaces it, so it always names the group of the puzzle built last.
	/// </summary>
	Transform pieces;

	public DialAndButtonLockTests()
	{
		scene = TitleScene.Build();
		// One frame lets the title scene start before the room and the puzzles are added to it.
		HostLoop.Step();
		// The room carries the RoomController tag, which Soroban5x3 is given as m_Tag; Pieces
		// hangs its pieces here unless another root is passed.
		room = Build.Obj("Room", null, "RoomController");
		// The AudioMixerController's source. AssertLocked clears its clip and expects lockSound on
		// it after a refused OK.
		sound = HostLoop.GetField<AudioSource>(scene.audioMixerController, "m_AudioSource");
		HostLoop.SetField(scene.audioMixerController, "m_LockKeySound", lockSound);
		GameObject lockObj = HostLoop.GetField<GameObject>(scene.ui, "m_LockImageObj");
		lockImage = lockObj.AddComponent<Image>();
		// The lock sprite and the open sprite are distinct objects, so lockImage.sprite shows
		// whether the last OK opened.
		Build.Add<LockImageObj>(lockObj, "m_LockImage", lockImage, "m_LockSprite", new Sprite(),
			"m_UnLockSprite", unlocked, "m_AudioSource", lockObj.AddComponent<AudioSource>());
		// Registers Screen/Screen130 so that the move after opening has a prefab to load.
		HostLoop.NewPrefab("Screen/Screen" + Screen);
	}

	/// <summary>n pieces Pieces/P1.. under root (the room), one unit apart on x; returns their paths.</summary>
	string[] Pieces(int n, GameObject root = null)
	{
		// A new Pieces group on each call; Dial4 passes the gameplay object as root, so its dials
		// sit under that object instead of the room.
		pieces = Build.Obj("Pieces", root ?? room).transform;
		// Piece i sits at x = i, so a test can tell where a piece ended up. After a swap of pieces
		// 1 and 3, P1 reads (3, 0, 0).
		for (int i = 1; i <= n; i++)
			Build.Obj("P" + i, pieces.gameObject).transform.localPosition = new Vector3(i, 0, 0);
		// The paths are relative to the root, in the same form as the Inspector strings.
		return Enumerable.Range(1, n).Select(i => "Pieces/P" + i).ToArray();
	}

	Transform Piece(int i) { return pieces.Find("P" + i); }

	static void Named(List<object> f, string format, string[] paths)
	{
		// Adds name and path pairs. With "m_Dial{0}Pass" and three paths it adds m_Dial1Pass
		// "Pieces/P1" through m_Dial3Pass "Pieces/P3".
		for (int i = 0; i < paths.Length; i++) f.AddRange(new object[] { string.Format(format, i + 1), paths[i] });
	}

	/// <summary>
	/// For Moji4 this builds GrpTextObj with Text1..Text4 under the screen; the puzzle finds these
	/// children by name rather than by Inspector paths.
	/// </summary>
	static GameObject[] Children(GameObject screen, string group, string name)
	{
		GameObject g = Build.Obj(group, screen);
		return Enumerable.Range(1, 4).Select(i => Build.Obj(name + i, g)).ToArray();
	}

	/// <summary>
	/// Loads the puzzle on a screen with the objects its type looks up, unlocking to event Event and
	/// moving to screen Screen, then sends MoveEnd as the screen does when its camera move ends.
	/// </summary>
	Component Puzzle(Type type, params object[] fields)
	{
		GameObject screen = Build.Obj("Puzzle", scene.panelWallCanvasParent.gameObject);
		// Puzzle asserts this group is inactive before MoveEnd and active after it.
		GameObject group = Build.Obj("GrpButtonObj", screen);
		// The common fields come first, then the type's own entries, then the test's fields.
		var f = new List<object> { "m_EventNo", Event, "m_OnMoveScreenAfterUnlock", true, "m_MoveScreenNo", Screen };
		// Removes the "UnitShikake" prefix, so UnitShikakeDial3 becomes "Dial3". A type with no
		// case, such as ButtonOshiLR, gets only the common and test fields.
		switch (type.Name.Substring("UnitShikake".Length))
		{
			case "Dial3": Named(f, "m_Dial{0}Pass", Pieces(3)); break;
			// Dial4 is given "GameController" as its tag, and its dials are built under the
			// gameplay object.
			case "Dial4": Named(f, "m_Dial{0}Pass", Pieces(4, scene.gameplay.gameObject)); f.AddRange(new[] { "m_Tag", "GameController" }); break;
			// KinkoDial has one dial, so it takes a single path.
			case "KinkoDial": f.AddRange(new[] { "m_DialPass", Pieces(1)[0] }); break;
			case "ButtonOshi3": Named(f, "m_Button{0}Pass", Pieces(3)); break;
			case "ButtonOshi4": Named(f, "m_Button{0}Pass", Pieces(4)); break;
			case "ButtonOshi6": Named(f, "m_Button{0}Pass", Pieces(6)); break;
			case "Narabikae5": Named(f, "m_NarabikaeObj{0}Pass", Pieces(5)); break;
			case "Moji4": foreach (GameObject t in Children(screen, "GrpTextObj", "Text")) t.AddComponent<Text>(); break;
			case "RomanSuji4":
				foreach (GameObject i in Children(screen, "GrpRomanSuji", "Image")) i.AddComponent<Image>();
				// The numerals go in as one sprite array, and RomanSuji4 finds its four images
				// under the screen.
				f.AddRange(new object[] { "m_RomanSujiSprite", numerals });
				break;
			case "Soroban5x3":
				// Fifteen pieces form three columns of five sharing the prefix "Pieces/". Column c
				// takes P(5c+1)..P(5c+5), so the second column (c = 1) is P6..P10.
				Pieces(15);
				f.AddRange(new object[] { "m_Tag", "RoomController", "m_ObjKyotsuPass", "Pieces/" });
				for (int c = 0; c < 3; c++)
					f.AddRange(new object[] { "m_Obj" + (c + 1) + "Pass", Enumerable.Range(c * 5 + 1, 5).Select(i => "P" + i).ToArray() });
				break;
		}
		f.AddRange(fields);
		// Build.Add is generic, so reflection supplies the runtime type.
		Component p = (Component)typeof(Build).GetMethod("Add").MakeGenericMethod(type).Invoke(null, new object[] { screen, f.ToArray() });
		Assert.False(group.activeSelf);
		// MoveEnd is the message a screen receives when its camera move ends; it shows the buttons
		// and the lock image.
		screen.SendMessage("MoveEnd");
		Assert.True(group.activeSelf && lockImage.gameObject.activeSelf);
		return p;
	}

	T Puzzle<T>(params object[] fields) where T : Component { return (T)Puzzle(typeof(T), fields); }

	/// <summary>Taps a button, letting its turn or tween end each time.</summary>
	static void Press(Component p, string button, int times = 1)
	{
		// Each tap is followed by 0.7 s of play, which outlasts a dial turn or a button tween.
		// Without that wait the next tap would land mid-move, where the Dial3 test shows taps are
		// ignored.
		for (int i = 0; i < times; i++)
		{
			p.SendMessage(button);
			HostLoop.Run(0.7f);
		}
	}

	void AssertLocked(Component p)
	{
		// Cleared first, so a clip left by an earlier OK can't satisfy the check.
		sound.clip = null;
		p.SendMessage("OnOKButton");
		Assert.Same(lockSound, sound.clip);
		Assert.False(ApplicationController.eventInfo[Event]);
		// A refused OK saves nothing: the saved string holds no '1' at all.
		Assert.DoesNotContain("1", PlayerPrefs.GetString("EventInfo"));
		Assert.NotSame(unlocked, lockImage.sprite);
	}

	void AssertUnlocked(Component p)
	{
		// Looked up before OK, because an opening OK hides the group.
		GameObject group = p.transform.Find("GrpButtonObj").gameObject;
		p.SendMessage("OnOKButton");
		Assert.Same(unlocked, lockImage.sprite);
		Assert.False(group.activeSelf);
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[Event]);
		// The move comes after about a second: it has not happened at 0.9 s and has happened by
		// 1.1 s.
		HostLoop.Run(0.9f);
		Assert.NotEqual(Screen, ApplicationController.nowScreenNo);
		HostLoop.Run(0.2f);
		Assert.Equal(Screen, ApplicationController.nowScreenNo);
	}

	[Fact]
	public void UnitShikakeDial3_TurnsADialAnEighthOverTimeAndOpensOnItsCode()
	{
		// "Type" picks the axis a dial turns about: z here, y for Dial4.
		var p = Puzzle<UnitShikakeDial3>("m_Ango", new[] { 1, 0, 2 }, "Type", UnitShikakeDial3.DialAngle.z);
		p.OnButton1();
		HostLoop.Step();
		Assert.True(ApplicationController.onMoveLock);
		// The first step is under way: the move lock is set and dial 1 is partway from 0 toward
		// -45 degrees, which reads between 350 and 359.
		Assert.InRange(Piece(1).localEulerAngles.z, 350f, 359f);
		Press(p, "OnButton1");	// ignored while the dial turns
		Assert.False(ApplicationController.onMoveLock);
		// One press turns a dial one eighth down: 0 becomes 315 degrees.
		Assert.Equal(315f, Piece(1).localEulerAngles.z, 1);
		Press(p, "OnButton3");
		AssertLocked(p);
		Press(p, "OnButton3", 9);	// 1 + 9 wraps past 7 to 2
		// Two eighths down from 360 gives 270 degrees.
		Assert.Equal(270f, Piece(3).localEulerAngles.z, 1);
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeDial4_FindsItsDialsUnderItsOwnTagAndOpensOnItsCode()
	{
		// The code is {0, 3, 0, 1}. One press of dial 4 meets its digit, but dial 2 is still 0, so
		// OK refuses. Three presses of dial 2 then give 360 - 3 × 45 = 225 degrees on y.
		var p = Puzzle<UnitShikakeDial4>("m_Ango", new[] { 0, 3, 0, 1 }, "Type", UnitShikakeDial4.DialAngle.y);
		Press(p, "OnButton4");
		AssertLocked(p);
		Press(p, "OnButton2", 3);
		Assert.Equal(225f, Piece(2).localEulerAngles.y, 1);
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeKinkoDial_RecordsWhereEachRunOfTurnsEnds()
	{
		// Each entry is a direction and the dial position its run of turns ends on. Right × 3 ends
		// at 3 (225 degrees), left × 2 at 1, right × 1 at 2, then left must end at 0, which takes
		// two left presses from 2.
		var p = Puzzle<UnitShikakeKinkoDial>("m_Ango", new[] { "R3", "L1", "R2", "L0" }, "Type", UnitShikakeKinkoDial.DialAngle.z);
		Press(p, "OnRightButton", 3);
		Assert.Equal(225f, Piece(1).localEulerAngles.z, 1);
		Press(p, "OnLeftButton", 2);
		Press(p, "OnRightButton");
		Press(p, "OnLeftButton");
		AssertLocked(p);	// the last run ended at 1
		Press(p, "OnLeftButton");
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeButtonOshi3_PushesEachButtonBackAndOpensOnTheLastSixPresses()
	{
		// With the code {1, 2, 3, 3, 2, 1}, the first five presses alone fall one short, so the OK
		// at 186 refuses.
		var p = Puzzle<UnitShikakeButtonOshi3>("m_Ango", new[] { 1, 2, 3, 3, 2, 1 }, "m_MoveValue", 0.5f);
		foreach (int b in new[] { 1, 2, 3, 3, 2 }) Press(p, "OnButton" + b);
		AssertLocked(p);
		Press(p, "OnButton1");
		AssertLocked(p);	// the failed try cleared the five presses before it
		foreach (int b in new[] { 1, 2, 3, 3, 2, 1 }) Press(p, "OnButton" + b);
		// After the wait the pressed button is back at its starting x of 1.
		Assert.Equal(new Vector3(1, 0, 0), Piece(1).localPosition);
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeButtonOshi4_NeedsEveryHintFlagAndDeletesItsItem()
	{
		// An ItemController with a slot and an arrow object, for the deletion of item 5 that the
		// test checks after opening.
		GameObject items = Build.Obj("ItemController", null, "ItemController");
		Build.Add<ItemController>(items, "m_GrpItemSlotObj", Build.Obj("Slot", items), "m_ArrowObj", Build.Obj("Arrow", items));
		// This puzzle needs both hint flags, Hint and Hint + 1; only the first is set before the
		// code is entered.
		var p = Puzzle<UnitShikakeButtonOshi4>("m_Ango", new[] { 4, 1, 4, 1, 2, 3 }, "OsuHoko", UnitShikakeButtonOshi4.Hoko.up,
			"m_OnHint", true, "m_HintNo", new[] { Hint, Hint + 1 }, "m_OnDeleteItem", true, "m_DeleteItemNo", 5);
		ApplicationController.eventInfo[Hint] = true;
		foreach (int b in new[] { 4, 1, 4, 1, 2, 3 }) Press(p, "OnButton" + b);
		AssertLocked(p);
		ApplicationController.eventInfo[Hint + 1] = true;
		AssertLocked(p);	// the refused code was cleared
		foreach (int b in new[] { 4, 1, 4, 1, 2, 3 }) Press(p, "OnButton" + b);
		AssertUnlocked(p);
		// Opening marks item 5 as deleted in memory and as character 5 of the saved "ItemInfo"
		// string.
		Assert.Equal(Const.ItemInfo.DELETE_ITEM, ApplicationController.itemInfo[5]);
		Assert.Equal(Const.ItemInfo.DELETE_ITEM.ToString(), PlayerPrefs.GetString("ItemInfo").Substring(5, 1));
	}

	[Fact]
	public void UnitShikakeButtonOshi6_OpensOnItsPressOrderOnly()
	{
		var p = Puzzle<UnitShikakeButtonOshi6>("m_Ango", new[] { 6, 5, 4, 3, 2, 1 }, "OsuHoko", UnitShikakeButtonOshi6.Hoko.left);
		// The right buttons in the wrong order (1..6 against the code 6..1) are refused.
		for (int b = 1; b <= 6; b++) Press(p, "OnButton" + b);
		AssertLocked(p);
		for (int b = 6; b >= 1; b--) Press(p, "OnButton" + b);
		// Button 6 is back at its starting x of 6 after its press.
		Assert.Equal(new Vector3(6, 0, 0), Piece(6).localPosition);
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeButtonOshiLR_OpensOnItsLeftRightOrder()
	{
		// Code values 1 and 2 stand for the left and right buttons, as the loop at 229 maps them.
		// A single left press is refused.
		var p = Puzzle<UnitShikakeButtonOshiLR>("m_Ango", new[] { 1, 2, 2, 1, 1, 1, 2 });
		Press(p, "OnLeftButton");
		AssertLocked(p);
		foreach (int b in new[] { 1, 2, 2, 1, 1, 1, 2 }) Press(p, b == 1 ? "OnLeftButton" : "OnRightButton");
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeMoji4_TurnsLettersWithWrapAndOpensOnItsWord()
	{
		// Letters start at A and wrap. Down on letter 1 gives Z, up on letter 2 gives B, two downs
		// on letter 3 give Y, and letter 4 stays A, which spells "ZBYA".
		var p = Puzzle<UnitShikakeMoji4>("m_Ango", "ZBYA");
		Press(p, "OnDownButton1");
		AssertLocked(p);
		Press(p, "OnUpButton2");
		Press(p, "OnDownButton3", 2);
		Assert.Equal("ZBYA", string.Concat(p.GetComponentsInChildren<Text>().Select(t => t.text)));
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeNarabikae5_SwapsAPickedUpPieceWithTheTappedOne()
	{
		var p = Puzzle<UnitShikakeNarabikae5>("m_Ango", new[] { 2, 1, 0, 3, 4 });
		Press(p, "OnButton1");
		// The first tap lifts piece 1 by 0.05 on y.
		Assert.Equal(0.05f, Piece(1).localPosition.y, 3);
		Press(p, "OnButton1");	// put back down
		AssertLocked(p);
		Press(p, "OnButton1");
		Press(p, "OnButton3");
		// The order after the swap is kept in ApplicationController.shikakeNarabikae5Pass.
		Assert.Equal(new[] { 2, 1, 0, 3, 4 }, ApplicationController.shikakeNarabikae5Pass);
		Assert.Equal(new Vector3(3, 0, 0), Piece(1).localPosition);
		Assert.Equal(new Vector3(1, 0, 0), Piece(3).localPosition);
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeRomanSuji4_ShowsEachNumeralAndOpensOnItsOneBasedCode()
	{
		// Every value starts at 1. One press of dial 4 makes it 2, but dial 2 is still 1, so OK
		// refuses. Eleven presses take dial 2 to 12, and two take dial 3 to 3.
		var p = Puzzle<UnitShikakeRomanSuji4>("m_Ango", new[] { 1, 12, 3, 2 });
		Press(p, "OnButton4");
		AssertLocked(p);
		Press(p, "OnButton2", 11);
		Press(p, "OnButton3", 2);
		Assert.Equal(new[] { numerals[0], numerals[11], numerals[2], numerals[1] }, p.GetComponentsInChildren<Image>().Select(i => i.sprite));
		AssertUnlocked(p);
	}

	[Fact]
	public void UnitShikakeSoroban5x3_MovesBeadsByColumnAndOpensOnItsCounts()
	{
		// Column 2 starts with two beads moved, so it already meets its code without a press.
		ApplicationController.shikakeSoroban5x3Pass[1] = 2;	// the second column's count, kept while the room reopens
		// A bead that has not moved sits at y = -1; the k-th moved bead sits at m_KomaAtoPos[k -
		// 1].
		var p = Puzzle<UnitShikakeSoroban5x3>("m_Ango", new[] { 2, 2, 1 }, "m_KomaMaePos", new[] { -1f, -1f, -1f, -1f, -1f },
			"m_KomaAtoPos", new[] { 1f, 2f, 3f, 4f, 5f });
		Press(p, "OnButton1", 2);
		Press(p, "OnButton3", 5);
		AssertLocked(p);
		Press(p, "OnButton3", 2);	// 5 wraps to 0, every bead back, then 1
		// The first three beads of each column are checked. Column 1 (P1-P3) and column 2 (P6-P8)
		// have two beads moved: 1, 2, -1. Column 3 (P11, P12, P15) has one: 1, -1, -1.
		Assert.Equal(new[] { 1f, 2f, -1f, 1f, 2f, -1f, 1f, -1f, -1f }, new[] { 1, 2, 3, 6, 7, 8, 11, 12, 15 }.Select(i => Piece(i).localPosition.y));
		AssertUnlocked(p);
	}

	[Theory]
	[InlineData(typeof(UnitShikakeDial3))]
	[InlineData(typeof(UnitShikakeDial4))]
	[InlineData(typeof(UnitShikakeKinkoDial), "m_Ango", new[] { "0", "0", "0", "0" })]
	[InlineData(typeof(UnitShikakeButtonOshi3))]
	[InlineData(typeof(UnitShikakeButtonOshi4))]
	[InlineData(typeof(UnitShikakeButtonOshi6))]
	[InlineData(typeof(UnitShikakeButtonOshiLR))]
	[InlineData(typeof(UnitShikakeMoji4), "m_Ango", "AAAA")]
	[InlineData(typeof(UnitShikakeNarabikae5), "m_Ango", new[] { 0, 1, 2, 3, 4 })]
	[InlineData(typeof(UnitShikakeRomanSuji4), "m_Ango", new[] { 1, 1, 1, 1 })]
	[InlineData(typeof(UnitShikakeSoroban5x3))]
	public void LockPuzzles_RefuseTheRightCodeUntilTheirHintIsEarned(Type type, string field = "m_OnHint", object value = null)
	{
		// ButtonOshi4 takes its hint numbers as an array, the others as one int. KinkoDial, Moji4,
		// Narabikae5 and RomanSuji4 are given a code that their untouched state meets. The others
		// get m_OnHint a second time and keep their own code, which the untouched puzzle also
		// meets, as the unlock at 304 shows.
		Component p = Puzzle(type, "m_OnHint", true, "m_HintNo", type == typeof(UnitShikakeButtonOshi4) ? (object)new[] { Hint } : Hint, field, value ?? true);
		AssertLocked(p);
		ApplicationController.eventInfo[Hint] = true;
		AssertUnlocked(p);
	}
}
