/*
 * The room puzzles with answers of their own, in the shared room (RoomFixture.cs). A puzzle
 * unit sits on its screen prefab as a UnitShikake child with its GrpButtonObj, so the screen's
 * MoveEnd reaches it; the screen a puzzle moves to is a plain ScreenController. Each sound clip of the
 * AudioMixerController is named after its field, so Played names the sound played last.
 */
using System;
using System.Linq;
using System.Reflection;
using EngineHost;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using AC = ApplicationController;

/// <summary>
/// Runs each room puzzle through the button messages its screen receives and checks the event
/// flags, item states, sounds and screen moves that result. The constructor loads the room and
/// renames the mixer's clips so Played can report which sound ran. Go, Show and Press send messages
/// and advance HostLoop time so that tweens and delayed moves finish before each assertion. Locked
/// and Unlocks check the two outcomes of an OK button. The tests share game state through the
/// static ApplicationController (AC), so each test sets the flags and item states it depends on
/// before showing a screen.
/// </summary>
public class RoomPuzzleTests : GameTest
{
	/// <summary>
	/// Short names for the item states that the assertions compare AC.itemInfo with.
	/// </summary>
	static readonly int GET = Const.ItemInfo.GET_ITEM, SELECT = Const.ItemInfo.SELECT_ITEM, DELETE = Const.ItemInfo.DELETE_ITEM;
	readonly Room r;
	/// <summary>
	/// The mixer's private m_AudioSource, read by reflection; its current clip is what Played
	/// reports.
	/// </summary>
	readonly AudioSource sound;

	public RoomPuzzleTests()
	{
		r = Room.Load();
		// Only the non-public instance fields of type AudioClip are replaced. Each gets a new clip
		// named after the field without its first two characters, so the clip name matches the
		// sound names the tests assert on.
		foreach (FieldInfo f in typeof(AudioMixerController).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(r.Scene.audioMixerController, new AudioClip { name = f.Name.Substring(2) });
		sound = HostLoop.GetField<AudioSource>(r.Scene.audioMixerController, "m_AudioSource");
	}

	/// <summary>
	/// Reads the clip name at the moment of the call, so it gives the most recently assigned sound,
	/// not the full history of sounds.
	/// </summary>
	string Played { get { return sound.clip.name; } }

	void Go(int screenNo)
	{
		// The single Step lets the screen change and its MoveEnd run before the caller reads
		// r.Shown.
		r.Wall.SendMessage("OnScreenButton", screenNo);
		HostLoop.Step();
	}

	/// <summary>The prefab of screen n with a UnitShikake child that has a GrpButtonObj and the given child paths.</summary>
	static GameObject Unit(int n, params string[] parts)
	{
		GameObject unit = Build.Obj("Unit", Room.Screen<ScreenController>(n).gameObject, "UnitShikake");
		// Append puts GrpButtonObj after the caller's paths, so every unit has one even when no
		// parts are given. Each path is passed to Room.At under the unit.
		foreach (string p in parts.Append("GrpButtonObj")) Room.At(unit, p);
		return unit;
	}

	/// <summary>Shows screen n (no camera move, so MoveEnd comes at once) and returns its T.</summary>
	T Show<T>(int n) where T : Component
	{
		Go(n);
		// GetComponentsInChildren also searches the shown object itself. Index 0 throws if no T
		// exists anywhere below it.
		return r.Shown.GetComponentsInChildren<T>()[0];
	}

	/// <summary>Taps OnButtonN for each N in turn, letting each press's move end.</summary>
	static void Press(Component c, string buttons, float wait = 0.2f)
	{
		// The string is split on single spaces, so "1 1 3" is three presses. The default 0.2 s
		// wait covers one button's move; the pot test passes longer waits for its lift and swap
		// animations.
		foreach (string b in buttons.Split(' '))
		{
			c.SendMessage("OnButton" + b);
			HostLoop.Run(wait);
		}
	}

	/// <summary>
	/// Unity reports Euler angles from 0 to 360, so a turn of minus 45 degrees reads as 315.
	/// </summary>
	static float Z(GameObject go) { return go.transform.localEulerAngles.z; }

	void Locked(Component unit)
	{
		// A refused OK is recognised by the lock sound alone.
		unit.SendMessage("OnOKButton");
		Assert.Equal("LockKeySound", Played);
	}

	/// <summary>OK saves the event and moves to the screen a second later.</summary>
	static void Unlocks(Component unit, int eventNo, int screenNo)
	{
		unit.SendMessage("OnOKButton");
		// EventInfo holds one character per event number, and '1' marks a saved event.
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[eventNo]);
		// 1.1 s is longer than the one-second delay before the screen move.
		HostLoop.Run(1.1f);
		Assert.Equal(screenNo, AC.nowScreenNo);
	}

	[Fact]
	public void ShikakeDenatsu_SixButtonsMoveTheGaugesToRedAndBlue10_ThenOkSaves15AndMovesTo706()
	{
		// Fifteen red and fifteen blue gauge images; a gauge's value is the number of its images
		// that are active.
		Room.Add<ShikakeDenatsu>(Unit(705, Enumerable.Range(0, 15).SelectMany(i => new[] { "GrpMemoriRed/Image" + i, "GrpMemoriBlue/Image" + i }).ToArray()));
		Room.Screen<ScreenController>(706);
		ShikakeDenatsu d = Show<ShikakeDenatsu>(705);
		// Returns the active counts as {red, blue}.
		Func<int[]> gauges = () => new[] { "GrpMemoriRed", "GrpMemoriBlue" }.Select(g => d.transform.Find(g).Cast<Transform>().Count(t => t.gameObject.activeSelf)).ToArray();
		Assert.Equal(new[] { 5, 13 }, gauges());
		Assert.True(d.transform.Find("GrpButtonObj").gameObject.activeSelf);

		// Two effective presses of button 4 take red from 5 to 3 and blue from 13 to 15, so each
		// press moves one mark from red to blue.
		d.OnButton4();
		d.OnButton4();	// ignored: the first press is still moving its button
		HostLoop.Run(0.2f);
		Press(d, "4");
		Assert.Equal(new[] { 3, 15 }, gauges());	// blue stopped at 15
		Locked(d);
		// These presses bring both gauges to 10, the state that OK accepts.
		Press(d, "1 1 1 6 2 5 3");
		Assert.Equal(new[] { 10, 10 }, gauges());
		Unlocks(d, 15, 706);
	}

	[Fact]
	public void ShikakeFune_FourDialsTurnToTheInspectorAnswer_OkSavesItsEventOnceItsHintIsSeen()
	{
		// Name–value pairs for the unit: four dial objects, the answer {1,0,2,0}, event 20, hint
		// event 21 that must be seen, and a move to 211 after unlocking.
		Room.Add<ShikakeFune>(Unit(210), "m_Tag", "RoomController", "m_Dial1Pass", "Yoshitsu/yo_fune1", "m_Dial2Pass", "Yoshitsu/yo_fune2",
			"m_Dial3Pass", "Yoshitsu/yo_fune4", "m_Dial4Pass", "Yoshitsu/yo_tanaA", "Type", ShikakeFune.DialAngle.z, "m_EventNo", 20,
			"m_OnHint", true, "m_HintNo", 21, "m_Ango", new[] { 1, 0, 2, 0 }, "m_OnMoveScreenAfterUnlock", true, "m_MoveScreenNo", 211);
		Room.Screen<ScreenController>(211);
		ShikakeFune f = Show<ShikakeFune>(210);

		f.OnButton1();
		f.OnButton1();	// ignored: the dial is turning
		// onMoveLock stays set while the dial turns, which is why the second press is dropped.
		Assert.True(AC.onMoveLock);
		HostLoop.Run(0.2f);
		Assert.False(AC.onMoveLock);
		// One step of dial 1 reads 315, a turn of minus 45 degrees.
		Assert.Equal(315f, Z(r["Yoshitsu/yo_fune1"]), 2);
		AC.eventInfo[21] = true;
		Locked(f);
		// "3 3" sets dial 3 to 2, and eight presses take dial 4 all the way round, matching
		// 45-degree steps.
		Press(f, "3 3 4 4 4 4 4 4 4 4");	// the fourth dial goes round to 0 again
		Assert.Equal(new[] { 1, 0, 2, 0 }, AC.shikakeFunePass);
		// With the answer already right, clearing the hint flag is enough to make OK lock again.
		AC.eventInfo[21] = false;
		Locked(f);
		AC.eventInfo[21] = true;
		Unlocks(f, 20, 211);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ShikakeKaeru_TheHandsInThePatternSave47AndMoveTo652_OnlyOnceEvent46IsSeen(bool event46)
	{
		// Both cases enter the same hand pattern, so only event 46 decides the outcome.
		AC.eventInfo[46] = event46;
		Room.Add<ShikakeKaeru>(Unit(651));
		Room.Screen<ScreenController>(652);
		ShikakeKaeru k = Show<ShikakeKaeru>(651);
		GameObject l1 = r["Washitsu/wa_kaeru_te/wa_kaeru_teL1"], r2 = r["Washitsu/wa_kaeru_te/wa_kaeru_teR2"];
		Assert.True(r["Washitsu/wa_kaeru_te"].activeSelf && !r["Washitsu/Bake/wa_kaeru_te_lock"].activeSelf);
		// The left hand starts at 160 degrees. The pattern resets it to identity and turns the
		// right hand R2 to 160.
		Assert.Equal(160f, Z(l1), 2);

		Press(k, "4 4 1 2 3 5 6 8 9");
		Assert.Equal(Quaternion.identity, l1.transform.localRotation);
		Assert.Equal(160f, Z(r2), 2);
		// Allows time for the delayed save and screen move to happen, when they are going to.
		HostLoop.Run(1f);

		Assert.Equal(event46, AC.eventInfo[47]);
		Assert.Equal(event46 ? 652 : 651, AC.nowScreenNo);
	}

	[Fact]
	public void ShikakePackn_HeadsAndArmsCycle_OkNeeds57AndTheRightPose_Saves58AndMovesTo406()
	{
		Room.Screen<Screen401>(401);
		Room.Add<ShikakePackn>(Unit(405));
		Room.Screen<ScreenController>(406);
		Go(401);
		// The pose is set on screen 401. Two presses of 1 give the head 2, one press of 3 gives 1,
		// and two presses of 4 give 2, as the next assertion shows.
		Press(r.Shown.GetComponent<Screen401>(), "1 1 3 4 4");
		Assert.Equal(new[] { 2, 0, 1, 2 }, AC.shikakePacknPass);
		// The objects tilt about x; the values are rounded to 2 places because float angles are
		// not exact.
		Assert.Equal(new[] { 310f, 310f, 335f }, new[] { "atama/wa_packn_atama1", "ude/wa_packn_ude1", "ude/wa_packn_ude3" }
			.Select(p => (float)Math.Round(r["Washitsu/wa_packn_" + p].transform.localEulerAngles.x, 2)));

		ShikakePackn p = Show<ShikakePackn>(405);
		// The pose alone is not enough: without event 57, OK plays the lock sound.
		Locked(p);	// event 57 not yet
		AC.eventInfo[57] = true;
		// Moves the third part from 1 to 2, which is refused. The next press makes it 3, which is
		// accepted.
		Press(p, "3");
		Locked(p);
		Press(p, "3");	// the third takes 3 as well as 1
		Unlocks(p, 58, 406);
	}

	[Fact]
	public void ShikakePot_SwappingPotsToPotAngoSavesTheEvent_LeavingPutsALiftedPotDown()
	{
		string[] pots = { "yo_pot_shiro", "yo_pot_cha", "yo_pot_kiro", "yo_pot_ao", "yo_pot_aka" };
		Func<int, Transform> pot = i => r["Yoshitsu/" + pots[i]].transform;
		// Placing pot i at x = i makes a swap visible as exchanged x values.
		for (int i = 0; i < 5; i++) pot(i).localPosition = new Vector3(i, 1, 0);
		// The answer sets the first two pots the other way round from the starting order
		// {0,1,2,3,4}.
		new[] { 1, 0, 2, 3, 4 }.CopyTo(AC.potAngo, 0);
		Room.Add<ShikakePot>(Unit(350), pots.SelectMany((n, i) => new object[] { "m_NarabikaeObj" + (i + 1) + "Pass", "Yoshitsu/" + n })
			.Concat(new object[] { "m_EventNo", 54, "m_OnMoveScreenAfterUnlock", true, "m_MoveScreenNo", 351 }).ToArray());
		Room.Screen<ScreenController>(351);
		// Tapping pot 5 lifts it from y 1 to 1.05, and leaving the screen sets it back to 1.
		Press(Show<ShikakePot>(350), "5", 0.3f);
		Assert.Equal(1.05f, pot(4).localPosition.y, 3);
		Go(351);
		Assert.Equal(1f, pot(4).localPosition.y, 3);

		ShikakePot p = Show<ShikakePot>(350);
		// The starting order does not match the answer, so OK is refused.
		Locked(p);
		// Tapping pot 1 and then pot 2 swaps them; 0.7 s covers the swap animation.
		Press(p, "1 2", 0.7f);
		Assert.Equal(new[] { 1, 0, 2, 3, 4 }, AC.shikakeNarabikae5Pass);
		Assert.Equal(new[] { new Vector3(1, 1, 0), new Vector3(0, 1, 0) }, new[] { pot(0).localPosition, pot(1).localPosition });
		Unlocks(p, 54, 351);
	}

	[Fact]
	public void ShikakeDoor_2613WithEvents92And93Saves94AndMovesTo674_AWrongCodeBlinksTheDisplay()
	{
		GameObject unit = Unit(673);
		// Four Text digits under Disp; the unit receives the Disp object and the array.
		Text[] texts = Enumerable.Range(1, 4).Select(i => Room.At(unit, "Disp/Text" + i).AddComponent<Text>()).ToArray();
		Room.Add<ShikakeDoor>(unit, "m_DispNumberObj", texts[0].transform.parent.gameObject, "m_DispText", texts);
		Room.Screen<ScreenController>(674);
		AC.eventInfo[92] = true;
		// Holding the memo item is part of what the door needs, and a correct entry deletes it.
		AC.itemInfo[Const.Item.MEMO_OPEN] = GET;
		ShikakeDoor d = Show<ShikakeDoor>(673);
		GameObject button = r["Washitsu/wa_door/wa_door_shikake_button"], buttons = r["Washitsu/wa_door/wa_door_shikake_buttonGRP"];
		Assert.True(button.activeSelf && !buttons.activeSelf);
		GameObject disp = d.transform.Find("Disp").gameObject;
		// Enters a code and reports whether Disp went inactive during the next 10 frames, which is
		// the wrong-code blink. The 0.8 s wait afterwards lets the display reset.
		Func<string, bool> enter = code =>
		{
			Press(d, code);
			bool blinked = false;
			for (int i = 0; i < 10; i++) { HostLoop.Step(); blinked |= !disp.activeSelf; }
			HostLoop.Run(0.8f);
			return blinked;
		};

		// Three digits fill the first three places and leave the fourth showing "*".
		Press(d, "2 6 1");
		Assert.Equal("261*", string.Concat(disp.GetComponentsInChildren<Text>().Select(t => t.text)));
		HostLoop.Run(0.8f);
		// Completes 2613, but without event 93 it blinks and the display clears to "****".
		Assert.True(enter("3"));	// event 93 not yet
		Assert.Equal("****", string.Concat(disp.GetComponentsInChildren<Text>().Select(t => t.text)));
		AC.eventInfo[93] = true;
		// With both events set, a wrong code still blinks and saves nothing.
		Assert.True(enter("2 6 1 4"));
		Assert.False(AC.eventInfo[94]);
		Assert.False(enter("2 6 1 3"));

		// The correct entry saves 94, deletes the memo, hides the item slot, moves to 674 and
		// swaps the single button for the button group.
		Assert.True(AC.eventInfo[94]);
		Assert.Equal(DELETE, AC.itemInfo[Const.Item.MEMO_OPEN]);
		Assert.False(r.ItemSlot.activeSelf);
		Assert.Equal(674, AC.nowScreenNo);
		Assert.True(!button.activeSelf && buttons.activeSelf);
	}

	[Theory]
	[InlineData(2.86f, true)]
	[InlineData(0.8f, false)]
	public void ShikakeHammer_TheSwingingStrengthLaunchesTheMarble_AtTheBellItSaves51And52AndMovesTo756(float reachedY, bool rang)
	{
		// The launch needs a Rigidbody on the marble to set a velocity; SetBidama then spawns the
		// marble.
		HostLoop.GetField<GameObject>(r.Rc, "m_BidamaPrefab").AddComponent<Rigidbody>();
		r.Rc.SendMessage("SetBidama");
		GameObject unit = Unit(755);
		Room.At(unit, "GrpButtonObj/Slider").AddComponent<Slider>();
		Room.Add<ShikakeHammer>(unit, "m_HammerImage", "Hammer");
		Room.Screen<ScreenController>(756);
		AC.itemInfo[Const.Item.HAMMER] = SELECT;
		ShikakeHammer h = Show<ShikakeHammer>(755);
		Slider slider = h.GetComponentsInChildren<Slider>()[0];
		// Samples the slider once per frame. It reads 0.5 at frame 8, 1 at frame 18 and 0.5 again
		// at frame 28, so it swings back and forth.
		float[] swing = Enumerable.Range(0, 30).Select(i => { HostLoop.Step(); return slider.value; }).ToArray();
		Assert.Equal(new[] { 0.5f, 1f, 0.5f }, new[] { swing[8], swing[18], swing[28] }.Select(v => (float)Math.Round(v, 3)));

		h.OnHammerButton();
		Rigidbody ball = GameObject.FindWithTag("bidama").GetComponent<Rigidbody>();
		// Launch speed is 7 times the slider value at the moment of the hit.
		Assert.Equal(7f * slider.value, ball.velocity.y, 3);
		Assert.Equal("HammerTatakuSound", Played);
		ball.transform.localPosition = new Vector3(-12.49103f, reachedY, -10.8142f);	// where the launch took it: no physics here
		HostLoop.Run(0.3f);

		// At y 2.86 the marble counts as reaching the bell. At 0.8 it does not, and the hammer
		// stays selected on screen 755.
		Assert.Equal(rang, AC.eventInfo[51] && AC.eventInfo[52]);
		Assert.Equal(rang ? DELETE : SELECT, AC.itemInfo[Const.Item.HAMMER]);
		Assert.Equal(rang ? 756 : 755, AC.nowScreenNo);
		Assert.Equal(rang ? 2.8461f : 0.8979679f, ball.transform.localPosition.y, 4);
		Assert.Equal(!rang, slider.value > 0.5f);	// a low hit starts the swing again
	}

	[Fact]
	public void Screen103_ThreeCoinsOnTheBalanceSave74AndMoveTo104_WithoutACoinOneIsTakenBack()
	{
		Room.Screen<Screen103>(103);
		Room.Screen<ScreenController>(104);
		AC.coinCount = 3;
		AC.itemInfo[Const.Item.COIN] = SELECT;
		Go(103);
		Screen103 s = r.Shown.GetComponent<Screen103>();
		// tap waits 0.35 s so that the beam finishes moving before the next tap.
		Action tap = () => { s.OnTenbinButton(); HostLoop.Run(0.35f); };

		s.OnTenbinButton();
		// The first tap is still moving the beam, so this one only waits.
		tap();	// ignored: the beam is moving
		// One coin is now on the pan. The count is also saved in PlayerPrefs, and the held coins
		// drop from 3 to 2.
		Assert.Equal(new[] { 1, 1, 2 }, new[] { AC.tenbinCoinCount, PlayerPrefs.GetInt("TenbinCoinCount"), AC.coinCount });
		Assert.Equal(new[] { true, false, false }, Enumerable.Range(1, 3).Select(i => r["Yoshitsu/yo_tenbin_saraR/set_item_coin" + i].activeSelf));
		Assert.Equal(350f, Z(r["Yoshitsu/yo_tenbin_ude"]), 2);
		AC.itemInfo[Const.Item.COIN] = GET;
		// With the coin held but not selected, a tap takes a coin back: the pan goes to 0 and the
		// held coins go back to 3.
		tap();
		Assert.Equal(new[] { 0, 0, 3 }, new[] { AC.tenbinCoinCount, PlayerPrefs.GetInt("TenbinCoinCount"), AC.coinCount });
		tap();	// nothing left to take back
		Assert.Equal(0, AC.tenbinCoinCount);

		AC.itemInfo[Const.Item.COIN] = SELECT;
		// The third coin on the pan saves event 74 and deletes the coin item.
		tap();
		tap();
		Assert.False(AC.eventInfo[74]);
		tap();
		Assert.True(AC.eventInfo[74]);
		Assert.Equal(DELETE, AC.itemInfo[Const.Item.COIN]);
		HostLoop.Run(1f);
		Assert.Equal(104, AC.nowScreenNo);
	}

	[Fact]
	public void Screen815_EachCactusPartSavesItsEventAndShows_AllThreeSave69AndMoveTo816()
	{
		// Three parts linked to events 66, 67 and 68 through setItemInfo, so that saving an event
		// shows its part.
		GameObject[] parts = Enumerable.Range(0, 3).Select(i => Build.Obj("part" + i, r.Rc.gameObject)).ToArray();
		r.Rc.setItemInfo = parts.Select((p, i) => new RoomController.SetItemInfo { eventNo = 66 + i, setItemObj = p }).ToArray();
		foreach (GameObject p in parts) p.SetActive(false);
		Room.Screen<Screen815>(815);
		Room.Screen<ScreenController>(816);
		Go(815);
		Screen815 s = r.Shown.GetComponent<Screen815>();
		Assert.True(r.LockImage.activeSelf);
		// The tap does nothing while no part is selected.
		s.OnSabotenButton();	// no part selected
		Assert.False(AC.eventInfo[66]);

		for (int i = 0; i < 3; i++)
		{
			AC.itemInfo[Const.Item.SABOTEN_PARTS1 + i] = SELECT;
			s.OnSabotenButton();
			Assert.True(AC.eventInfo[66 + i] && parts[i].activeSelf);
			Assert.Equal(DELETE, AC.itemInfo[Const.Item.SABOTEN_PARTS1 + i]);
			// Event 69 is saved only once all three parts are placed.
			Assert.Equal(i == 2, AC.eventInfo[69]);
		}
		Assert.Equal("UnlockKeySound", Played);
		HostLoop.Run(1.1f);
		Assert.Equal(816, AC.nowScreenNo);
	}

	[Fact]
	public void Gacha_HandleThenThreeCoinsLightTheLamps_TheTurnSaves80AndDropsACapsuleToPickUp()
	{
		GameObject handle = r["KarakuriBeya/set_item_gacha_handle"];
		handle.SetActive(false);
		// Links the handle object to event 76 so that saving that event shows it.
		r.Rc.setItemInfo = new[] { new RoomController.SetItemInfo { eventNo = 76, setItemObj = handle } };
		HostLoop.SetField(r.Scene.ui, "m_ZoomItemBoardPrefab", HostLoop.NewPrefab("ZoomItemBoard"));
		Room.Screen<Screen840>(840);
		Room.Screen<Screen845>(845);
		Room.Screen<Screen840>(841);
		Room.Screen<ScreenController>(846);
		AC.coinCount = 3;
		AC.itemInfo[Const.Item.COIN] = SELECT;
		Go(845);
		// Without the handle set, the coin tap saves nothing.
		r.Shown.SendMessage("OnCoinButton");	// no handle yet: the coin stays
		Go(840);
		r.Shown.SendMessage("OnGachaButton");
		// No turn has happened, so there is no capsule to pick up and event 81 stays unsaved.
		r.Shown.SendMessage("OnGetCapsuleButton");
		Assert.False(AC.eventInfo[76] || AC.eventInfo[81]);

		AC.itemInfo[Const.Item.GACHA_HANDLE] = SELECT;
		r.Shown.SendMessage("OnGachaButton");
		Assert.True(AC.eventInfo[76] && handle.activeSelf);
		Assert.Equal(DELETE, AC.itemInfo[Const.Item.GACHA_HANDLE]);
		r.Shown.SendMessage("OnGachaButton");	// no coins yet: no turn
		Assert.False(AC.eventInfo[80]);
		Go(845);
		// Each coin lights one lamp and saves events 77 to 79. After the third, the screen moves
		// to 846 and no coins are left.
		for (int i = 0; i < 3; i++) r.Shown.SendMessage("OnCoinButton");
		Assert.Equal(new[] { true, true, true, false }, new[] { 77, 78, 79, 80 }.Select(e => AC.eventInfo[e]));
		// Color32 converted to Color so that it compares with the material colour.
		Assert.Equal((Color)new Color32(56, 255, 91, 255), r["KarakuriBeya/ka_gachagacha_lamp3"].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.Equal(new[] { 846, 0 }, new[] { AC.nowScreenNo, AC.coinCount });

		Go(840);
		r.Shown.SendMessage("OnGachaButton");
		Assert.True(AC.eventInfo[80]);
		// Part of the way through the turn, the handle reads 240 degrees. The move to 841 follows
		// later.
		HostLoop.Run(0.85f);
		Assert.Equal(240f, Z(handle), 1);
		HostLoop.Run(1.6f);
		Assert.Equal(841, AC.nowScreenNo);
		// Spawns the capsule tagged "capsule".
		r.Rc.SendMessage("DasuGachaCapsule");
		GameObject capsule = GameObject.FindWithTag("capsule");
		capsule.transform.localPosition = new Vector3(-10.838f, -0.5f, -4.415f);	// fallen through the tray: no physics here
		HostLoop.Run(1.1f);
		// After 1.1 s the capsule has been set to rest at y 0.09481.
		Assert.Equal(0.09481f, capsule.transform.localPosition.y, 4);
		HostLoop.Step();
		r.Shown.SendMessage("OnGetCapsuleButton");
		// Unity destroys objects at the end of the frame, so this Step is needed before capsule ==
		// null can hold.
		HostLoop.Step();

		Assert.True(AC.eventInfo[81] && capsule == null);
		Assert.Equal(GET, AC.itemInfo[Const.Item.CAPSULE]);
		Assert.Contains(Const.Item.CAPSULE, AC.itemTBL);
	}

	[Theory]
	[InlineData("1234", true)]
	[InlineData("2134", false)]
	public void CoffeeOrder_CupsPlacedInOrderSave38AndMoveTo520_SteamComesAndGoesWithThem(string order, bool right)
	{
		// A pool with the steam prefab; steam() counts its active children.
		SpawnPool pool = Build.Add<SpawnPool>(Build.Obj("Effect"), "prefabList", new[] { HostLoop.NewPrefab("Effect/EFF_tea_steam").transform });
		Func<int> steam = () => pool.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
		// Cup n's button is on screens[n-1].
		int[] screens = { 255, 130, 510, 503 };
		Room.Screen<Screen255>(255);
		Room.Screen<Screen130>(130);
		Room.Screen<Screen510>(510);
		Room.Screen<Screen503>(503);
		Room.Screen<ScreenController>(520);
		for (int i = 0; i < 4; i++) AC.itemInfo[Const.Item.COFFEE1 + i] = GET;
		Action<int> tap = cup =>
		{
			Go(screens[cup - 1]);
			r.Shown.SendMessage("OnCoffeeButton");
		};

		tap(1);	// nothing selected
		Assert.False(AC.eventInfo[34]);
		AC.itemInfo[Const.Item.COFFEE1] = SELECT;
		tap(1);
		Assert.True(AC.eventInfo[34] && steam() == 1);
		Assert.Equal(Const.ItemInfo.PUT_ITEM, AC.itemInfo[Const.Item.COFFEE1]);
		// Tapping a placed cup takes it back: event 34 is cleared both in AC and in the saved
		// string, the item returns to GET and its steam disappears.
		tap(1);	// taken back
		Assert.False(AC.eventInfo[34]);
		Assert.Equal('0', PlayerPrefs.GetString("EventInfo")[34]);
		Assert.Equal(new[] { GET, 0 }, new[] { AC.itemInfo[Const.Item.COFFEE1], steam() });

		foreach (char c in order)
		{
			// The digit picks the cup, for example '3' selects COFFEE3 and taps screen 510.
			AC.itemInfo[Const.Item.COFFEE1 + c - '1'] = SELECT;
			tap(c - '0');
			Assert.Equal(1, steam());
		}
		HostLoop.Step();

		Assert.Equal(right, AC.eventInfo[38]);
		Assert.Equal(right ? 1 : 0, PlayerPrefs.GetInt("CheckCoffee"));
		// A wrong order stays on 503, the last screen tapped, with steam still showing.
		Assert.Equal(right ? 520 : 503, AC.nowScreenNo);
		Assert.Equal(right ? 0 : 1, steam());
	}

	[Fact]
	public void Screen305Switches_FlipTheLightsThroughTheRoomAHintAtATime_Screen300SavesWhatTheShojiShows()
	{
		Room.Screen<Screen305>(305);
		Room.Screen<Screen300>(300, Screen300Parts);
		Go(305);
		Screen305 s = r.Shown.GetComponent<Screen305>();
		Func<string, Color> lamp = n => r["Yoshitsu/shomei_switch/" + n + "/" + n + "_light"].GetComponent<Renderer>().material.GetColor("_EmissionColor");

		s.OnShomeiButton();
		// Dropped because the main switch is still moving.
		s.OnShomeiBlueButton();	// ignored: the main switch is still moving
		// The press turns the main light off, which brings in the dark lighting objects.
		Assert.False(AC.m_OnWashitsuSwitch);
		Assert.True(r["darkLight_shomeiSwitch"].activeSelf);
		HostLoop.Run(0.15f);
		Assert.False(AC.m_OnBlueSwitch);
		Assert.Equal(new Color(0.0325f, 0.147f, 0.0173f), lamp("shomei_switch"));
		Assert.True(r["darkLight_plate"].activeSelf && r["Washitsu/wa_shojiKamiDark"].activeSelf);
		s.OnShomeiBlueButton();
		HostLoop.Run(0.15f);
		s.OnShomeiYellowButton();
		HostLoop.Run(0.15f);
		Assert.True(AC.m_OnBlueSwitch && AC.m_OnYellowSwitch && !AC.m_OnRedSwitch);
		Assert.Equal(new Color(0.1821f, 1, 0.0735f), lamp("shomei_switch_yellow"));
		// With blue and yellow on and the main light off, the frog paper on the shoji shows.
		Assert.True(r["Washitsu/wa_shoji_tobiraL/wa_shoji_kami_kaeru"].activeSelf);

		Go(300);
		// Entering screen 300 saves the hint the shoji shows, here event 46.
		Assert.True(AC.eventInfo[46]);
	}

	/// <summary>
	/// Each private GameObject field of Screen300 is paired with a path of the same name, so
	/// Room.Screen can fill each field with its own object.
	/// </summary>
	static readonly object[] Screen300Parts = typeof(Screen300).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
		.Where(f => f.FieldType == typeof(GameObject)).SelectMany(f => new object[] { f.Name, f.Name }).ToArray();

	[Theory]
	[InlineData("R", 85)]
	[InlineData("BR", 92)]
	[InlineData("BRO", 0)]
	[InlineData("BYW", 0)]
	public void Screen300_SavesTheShojiHintOfTheColourSwitchesWhileTheMainLightIsOff(string on, int saved)
	{
		Room.Screen<Screen300>(300, Screen300Parts);
		AC.m_OnBlueSwitch = on.Contains('B');
		AC.m_OnYellowSwitch = on.Contains('Y');
		AC.m_OnRedSwitch = on.Contains('R');
		AC.m_OnOpenShoji = on.Contains('O');
		AC.m_OnWashitsuSwitch = on.Contains('W');

		Go(300);

		// Compares which of 46, 85 and 92 are saved against the expected one. For example, "BR"
		// expects only 92, and a saved value of 0 expects none at all.
		Assert.Equal(new[] { 46, 85, 92 }.Where(e => e == saved), new[] { 46, 85, 92 }.Where(e => AC.eventInfo[e]));
	}

	[Fact]
	public void Screen270_TurnsTheStandBy60DegreesAPress()
	{
		Room.Screen<Screen270>(270);
		Go(270);
		Screen270 s = r.Shown.GetComponent<Screen270>();
		GameObject stand = r["Yoshitsu/yo_hintDenkiStand"];

		s.OnDenkiStandButton();
		s.OnDenkiStandButton();	// ignored while it turns
		HostLoop.Run(0.35f);
		// One press turns the stand 60 degrees about y, so two presses give 120.
		Assert.Equal(60f, stand.transform.localEulerAngles.y, 2);
		Assert.Equal("OpenBoxSound", Played);
		s.OnDenkiStandButton();
		HostLoop.Run(0.35f);
		Assert.Equal(120f, stand.transform.localEulerAngles.y, 2);
	}
}
