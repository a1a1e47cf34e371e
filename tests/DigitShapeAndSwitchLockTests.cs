/*
 * Digit, shape and switch lock puzzles. Each puzzle is built as its screen prefab holds it: the component
 * on an object with the children its Awake finds (GrpButtonObj, GrpTextObj/TextN, GrpZukei/ImageN,
 * GrpMemori), and the room (tag RoomController) with the objects its Inspector paths name (B1..B18),
 * over the title scene's UIController (with its lock image), AudioMixerController and PanelWall.
 * MoveEnd, sent when the camera arrives, shows the buttons.
 */
using System;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests digit, shape, lever, switch, gauge and clock lock puzzles, each built on a fresh title
/// scene over a room holding eighteen objects B1..B18. Needs supplies the fields each type
/// requires, and Puzzle builds the component with its child groups and shows its buttons. Dials and
/// Levers are scenarios shared by several types. Ok checks both outcomes of the OK button against
/// the saved flag, the lock sprite, the buttons and the sound. The texts, images, memori and
/// buttons fields are refilled on every Puzzle call, and the checks read them afterwards.
/// </summary>
public class DigitShapeAndSwitchLockTests : GameTest
{
	/// <summary>
	/// Ev is the flag saved on opening. Hint1 is set before the puzzle is built and Hint2 later.
	/// MoveTo is the screen reached after opening.
	/// </summary>
	const int Ev = 7, Hint1 = 20, Hint2 = 21, MoveTo = 5;
	readonly Sprite lockSprite = new Sprite(), unlockSprite = new Sprite();
	/// <summary>
	/// The sprites are named "0" to "3", so a shape image's sprite name reads as its value in the
	/// Dials display string.
	/// </summary>
	readonly Sprite[] shapes = Enumerable.Range(0, 4).Select(i => new Sprite { name = "" + i }).ToArray();
	/// <summary>
	/// Distinct clips, so Ok can tell the lock sound from the tap sound.
	/// </summary>
	readonly AudioClip lockSound = new AudioClip(), tapSound = new AudioClip();
	readonly AudioSource effects;
	readonly Image lockImage;
	/// <summary>
	/// B holds the room's B1..B18. memori holds the sixteen gauge children, rebuilt by each Puzzle
	/// call.
	/// </summary>
	readonly GameObject[] B, memori = new GameObject[16];
	readonly Text[] texts = new Text[5];
	readonly Image[] images = new Image[4];
	GameObject buttons;

	public DigitShapeAndSwitchLockTests()
	{
		TitleScene scene = TitleScene.Build();
		HostLoop.SetField(scene.audioMixerController, "m_LockKeySound", lockSound);
		HostLoop.SetField(scene.audioMixerController, "m_ButtonTapSound", tapSound);
		effects = HostLoop.GetField<AudioSource>(scene.audioMixerController, "m_AudioSource");
		GameObject lockObj = HostLoop.GetField<GameObject>(scene.ui, "m_LockImageObj");
		lockImage = lockObj.AddComponent<Image>();
		Build.Add<LockImageObj>(lockObj, "m_LockImage", lockImage, "m_LockSprite", lockSprite,
			"m_UnLockSprite", unlockSprite, "m_AudioSource", lockObj.AddComponent<AudioSource>());
		GameObject room = Build.Obj("Room", null, "RoomController");
		B = Enumerable.Range(1, 18).Select(i => Build.Obj("B" + i, room)).ToArray();
		// A renderer on each B object, whose material colour SwitchOshi18 changes.
		foreach (GameObject b in B) b.AddComponent<MeshRenderer>();
		HostLoop.NewPrefab("Screen/Screen" + MoveTo);
		HostLoop.Step();
	}

	/// <summary>What each puzzle's Inspector must hold besides the answer (all zeros unless given).</summary>
	object[] Needs(Type t)
	{
		object[] tag = { "m_Tag", "RoomController", "m_ObjKyotsuPass", "" };
		// Substring(11) removes "UnitShikake". For the Suji types, t.Name[15] is the digit count,
		// so "UnitShikakeSuji4" gets m_Ango "0000".
		switch (t.Name.Substring(11))
		{
			case "Suji3": case "Suji4": case "Suji5": return new object[] { "m_Ango", new string('0', t.Name[15] - '0') };
			// Pairs m_SwitchButton1Pass "B1" through m_SwitchButton5Pass "B5".
			case "Switch5": return Each("m_SwitchButton{0}Pass", 5, i => "B" + (i + 1));
			case "Toggle5": return Each("m_ToggleButton{0}Pass", 5, i => "B" + (i + 1));
			case "Tokei2": return Each("m_Hari{0}Pass", 2, i => "B" + (i + 1));
			// All eighteen names go in as one array, with an all-zero m_Kaito of matching length.
			case "SwitchOshi18": return new object[] { "m_ButtonPass", B.Select(b => b.name).ToArray(), "m_Kaito", new string('0', 18) };
			// Column i gets button B(i+1) and the memori objects 4i..4i+3 themselves, not paths.
			case "Takasa4": return tag.Concat(Each("m_Button{0}Pass", 4, i => "B" + (i + 1)))
				.Concat(Each("m_Memori{0}Obj", 4, i => memori.Skip(4 * i).Take(4).ToArray())).ToArray();
			// Column i gets the names B(4i+1)..B(4i+4): column 1 is B1..B4 and column 4 is
			// B13..B16.
			case "TakasaObj4": return tag.Concat(Each("m_Obj{0}Pass", 4, i => B.Skip(4 * i).Take(4).Select(b => b.name).ToArray())).ToArray();
			// Every Zukei type lands here: Zukei3 gets three shapes, the others four.
			default: return new object[] { "m_ZukeiSprite", shapes.Take(t == typeof(UnitShikakeZukei3) ? 3 : 4).ToArray() };
		}
	}

	static object[] Each(string field, int n, Func<int, object> value)
	{
		// Flattens to name and value pairs, the first name using 1.
		return Enumerable.Range(0, n).SelectMany(i => new[] { string.Format(field, i + 1), value(i) }).ToArray();
	}

	/// <summary>Builds the puzzle with event Ev and the given fields, and shows it as MoveEnd does.</summary>
	MonoBehaviour Puzzle(Type t, params object[] fields)
	{
		// The puzzle object is named after its type and has no parent.
		GameObject p = Build.Obj(t.Name);
		buttons = Build.Obj("GrpButtonObj", p);
		GameObject text = Build.Obj("GrpTextObj", p), zukei = Build.Obj("GrpZukei", p), gauge = Build.Obj("GrpMemori", p);
		// Rebuilt on every call, so the arrays always point at the latest puzzle's children.
		for (int i = 0; i < 5; i++) texts[i] = Build.Obj("Text" + (i + 1), text).AddComponent<Text>();
		for (int i = 0; i < 4; i++) images[i] = Build.Obj("Image" + (i + 1), zukei).AddComponent<Image>();
		for (int i = 0; i < 16; i++) memori[i] = Build.Obj("M" + i, gauge);
		// Needs comes first, then the event number, then the test's own fields.
		object[] all = Needs(t).Concat(new object[] { "m_EventNo", Ev }).Concat(fields).ToArray();
		var c = (MonoBehaviour)typeof(Build).GetMethod("Add").MakeGenericMethod(t).Invoke(null, new object[] { p, all });
		Assert.False(buttons.activeSelf);
		p.SendMessage("MoveEnd");
		Assert.True(buttons.activeSelf);
		return c;
	}

	/// <summary>Taps the buttons in turn, each followed by the time its move takes.</summary>
	static void Tap(MonoBehaviour p, params int[] buttons)
	{
		foreach (int b in buttons)
		{
			p.SendMessage("OnButton" + b);
			// Each tap gets 0.2 s, which the tests rely on for a move to finish.
			HostLoop.Run(0.2f);
		}
	}

	/// <summary>OK: opening shows the open lock, hides the buttons and saves Ev; else the lock sound, nothing saved.</summary>
	void Ok(MonoBehaviour p, bool opens)
	{
		// Cleared, so a refusal must set lockSound again and an opening must leave it null.
		effects.clip = null;
		p.SendMessage("OnOKButton");
		Assert.Equal(opens, ApplicationController.eventInfo[Ev]);
		// PadRight lets a short or empty saved string read as '0' at index 7.
		Assert.Equal(opens, PlayerPrefs.GetString("EventInfo").PadRight(100, '0')[Ev] == '1');
		Assert.Same(opens ? unlockSprite : lockSprite, lockImage.sprite);
		// A refusal leaves the buttons shown; an opening hides them.
		Assert.Equal(!opens, buttons.activeSelf);
		Assert.Same(opens ? null : lockSound, effects.clip);
	}

	static string Bits(GameObject[] objs, Func<GameObject, bool> on)
	{
		// Three objects with only the middle one on give "010".
		return string.Concat(objs.Select(o => on(o) ? "1" : "0"));
	}

	/// <summary>Dial 1 starts at its last value and wraps to 0, the last dial steps to 1; the display follows.</summary>
	void Dials(Type type, object answer, int top, Func<int, string> shown)
	{
		// Reads the puzzle's static start values by name, for example shikakeSuji4Pass for Suji4.
		int[] pass = (int[])typeof(ApplicationController).GetField("shikake" + type.Name.Substring(11) + "Pass").GetValue(null);
		string zeros = new string('0', pass.Length - 1);
		// Dial 1 starts at top and the rest at zero, so Suji4 with top 9 shows "9000".
		pass[0] = top;
		MonoBehaviour p = Puzzle(type, "m_Ango", answer);
		Func<string> dials = () => string.Concat(Enumerable.Range(0, pass.Length).Select(shown));
		Assert.Equal(top + zeros, dials());
		// Dial 1 wraps from top to 0, leaving all zeros, which the answer "…1" refuses. The last
		// dial then steps to 1 and the puzzle opens.
		Tap(p, 1);
		Ok(p, false);
		Tap(p, pass.Length);
		Ok(p, true);
		Assert.Equal(zeros + "1", dials());
	}

	[Theory]
	[InlineData(typeof(UnitShikakeSuji3))]
	[InlineData(typeof(UnitShikakeSuji4))]
	[InlineData(typeof(UnitShikakeSuji5))]
	public void UnitShikakeSuji_DigitsWrapShowInTheirTextsAndOpenOnTheAnswer(Type type)
	{
		// Name[15] - '1' zeros, then "1": Suji4 gets the answer "0001".
		Dials(type, new string('0', type.Name[15] - '1') + "1", 9, i => texts[i].text);
	}

	[Theory]
	[InlineData(typeof(UnitShikakeZukei2x2), 4)]
	[InlineData(typeof(UnitShikakeZukei3), 3)]
	[InlineData(typeof(UnitShikakeZukei4), 4)]
	public void UnitShikakeZukei_ShapesCycleInTheirImagesAndOpenOnTheAnswer(Type type, int dials)
	{
		// Top is the last shape, dials - 1. Zukei3 starts at shape 2 and wants {0, 0, 1}.
		Dials(type, new int[dials - 1].Append(1).ToArray(), dials - 1, i => images[i].sprite.name);
	}

	/// <summary>Levers step neutral, 1, neutral, 3; a tap while one moves is ignored.</summary>
	void Levers(Type type, Func<GameObject, object> pose, object one, object neutral, object three, params object[] fields)
	{
		// The answer wants lever 1 at 1 and lever 5 at 3.
		MonoBehaviour p = Puzzle(type, fields.Concat(new object[] { "m_Ango", new[] { 1, 0, 0, 0, 3 } }).ToArray());
		// This message starts lever 1 moving; Tap's message follows at once, while lever 1 still
		// moves, and is ignored. Lever 1 therefore ends at 1, and lever 5 is still neutral, so OK
		// refuses.
		p.SendMessage("OnButton1");
		Tap(p, 1);
		Ok(p, false);
		// Two taps take lever 5 to 1 and back to neutral; a third takes it to 3.
		Tap(p, 5, 5);
		Assert.Equal(neutral, pose(B[4]));
		Tap(p, 5);
		Ok(p, true);
		Assert.Equal(new[] { one, three }, new[] { pose(B[0]), pose(B[4]) });
	}

	[Fact]
	public void UnitShikakeSwitch5_RockersTurnUpAndDownAndOpenOnTheAnswer()
	{
		// Switch5 turns about z: value 1 is -35 degrees, value 3 is +35.
		Levers(typeof(UnitShikakeSwitch5), b => b.transform.rotation, Quaternion.Euler(0, 0, -35), Quaternion.identity,
			Quaternion.Euler(0, 0, 35), "Type", UnitShikakeSwitch5.SwitchAngle.z);
	}

	[Fact]
	public void UnitShikakeToggle5_SlidersMoveLeftAndRightOfCentreAndOpenOnTheAnswer()
	{
		// Toggle5 slides about its centre x of 1: value 1 at 0.95, value 3 at 1.05, rounded to
		// three places.
		Levers(typeof(UnitShikakeToggle5), b => Math.Round(b.transform.localPosition.x, 3), 0.95, 1.0, 1.05, "m_CenterPos", 1f);
	}

	[Fact]
	public void UnitShikakeSwitchOshi18_PressesToggleColoursAndAWrongCodeClearsThem()
	{
		Color on = new Color32(255, 0, 0, 255);
		MonoBehaviour p = Puzzle(typeof(UnitShikakeSwitchOshi18), "m_ButtonOffColor", new Color32(0, 0, 255, 255),
			"m_ButtonOnColor", (Color32)on, "m_Kaito", "010000000000000001");
		// "1" wherever a button's material colour is the red on colour.
		Func<string> lit = () => Bits(B, b => b.GetComponent<MeshRenderer>().material.color.Equals(on));
		Vector3 home = B[1].transform.localPosition;
		// Button 3 toggles on and off again, so only button 2 stays lit. Button 2 is back at its
		// starting place after the wait.
		Tap(p, 2, 3, 3);
		Assert.Equal("01" + new string('0', 16), lit());
		Assert.Equal(home, B[1].transform.localPosition);
		Ok(p, false);
		// A wrong code turns every button off.
		Assert.Equal(new string('0', 18), lit());
		Tap(p, 18, 2);
		Ok(p, true);
		// Buttons 18 and 2 match m_Kaito exactly.
		Assert.Equal("010000000000000001", lit());
	}

	[Fact]
	public void UnitShikakeTakasa4_PressesCountUpToFourAndTheGaugesShowTheCounts()
	{
		// Column 1 starts at count 4, so its four gauge objects show "1111".
		ApplicationController.shikakeTakasa4Pass[0] = 4;
		MonoBehaviour p = Puzzle(typeof(UnitShikakeTakasa4), "m_Ango", new[] { 0, 0, 0, 2 });
		Assert.Equal("1111000000000000", Bits(memori, m => m.activeSelf));
		// Column 1 wraps from 4 to 0. Two taps on column 4 give 2, matching {0, 0, 0, 2}, and the
		// first two of M12..M15 show.
		Tap(p, 1);
		Ok(p, false);
		Tap(p, 4, 4);
		Ok(p, true);
		Assert.Equal("0000000000001100", Bits(memori, m => m.activeSelf));
	}

	[Fact]
	public void UnitShikakeTakasaObj4_EachColumnShowsTheObjectOfItsCount()
	{
		ApplicationController.shikakeTakasa4Pass[0] = 4;
		MonoBehaviour p = Puzzle(typeof(UnitShikakeTakasaObj4), "m_Ango", new[] { 0, 0, 0, 2 });
		// Reads columns 1 (B1..B4) and 4 (B13..B16).
		Func<string> shown = () => Bits(B.Take(4).Concat(B.Skip(12).Take(4)).ToArray(), b => b.activeSelf);
		// Count k shows only object k of its column, and 0 shows none. Column 1 wraps 4 to 0 and
		// column 4 goes to 1, showing B13: "00001000".
		Tap(p, 1, 4);
		Assert.Equal("00001000", shown());
		Ok(p, false);
		Tap(p, 4);
		Ok(p, true);
		// Column 4 at 2 shows B14 alone.
		Assert.Equal("00000100", shown());
	}

	[Fact]
	public void UnitShikakeTokei2_HandsTurnInThirtyDegreeStepsUnderTheMoveLock()
	{
		// The hands start at 11 and 5; the answer wants 0 and 6.
		ApplicationController.shikakeTokei2Pass[0] = 11;
		ApplicationController.shikakeTokei2Pass[1] = 5;
		MonoBehaviour p = Puzzle(typeof(UnitShikakeTokei2), "Type", UnitShikakeTokei2.HariAngle.z, "m_Ango", new[] { 0, 6 });
		p.SendMessage("OnButton2");
		Assert.True(ApplicationController.onMoveLock);
		HostLoop.Run(0.2f);
		Assert.False(ApplicationController.onMoveLock);
		// Hand 2 steps from 5 to 6, and 6 × 30 = 180 degrees.
		Assert.Equal(Quaternion.Euler(0, 0, 180), B[1].transform.localRotation);
		Ok(p, false);
		Tap(p, 1);
		Ok(p, true);
		// Hand 1 steps from 11 and wraps to 0, the identity rotation.
		Assert.Equal(Quaternion.identity, B[0].transform.localRotation);
	}

	/// <summary>The hint flag guard (for Tokei2 every flag of its list), then the move after 1 s.</summary>
	[Theory]
	[InlineData(typeof(UnitShikakeSuji3))]
	[InlineData(typeof(UnitShikakeSuji4))]
	[InlineData(typeof(UnitShikakeSuji5))]
	[InlineData(typeof(UnitShikakeSwitch5))]
	[InlineData(typeof(UnitShikakeSwitchOshi18))]
	[InlineData(typeof(UnitShikakeTakasa4))]
	[InlineData(typeof(UnitShikakeTakasaObj4))]
	[InlineData(typeof(UnitShikakeToggle5))]
	[InlineData(typeof(UnitShikakeTokei2))]
	[InlineData(typeof(UnitShikakeZukei2x2))]
	[InlineData(typeof(UnitShikakeZukei3))]
	[InlineData(typeof(UnitShikakeZukei4))]
	public void LockPuzzles_OpenOnlyWithTheHintFlagAndMoveToTheirScreenAfterOneSecond(Type type)
	{
		ApplicationController.eventInfo[Hint1] = true;
		// Tokei2 needs both flags of its list. The others need Hint2 alone, so setting Hint1 first
		// shows that it is not enough for Tokei2.
		MonoBehaviour p = Puzzle(type, "m_OnHint", true, "m_HintNo", type == typeof(UnitShikakeTokei2) ? new[] { Hint1, Hint2 } : (object)Hint2,
			"m_OnMoveScreenAfterUnlock", true, "m_MoveScreenNo", MoveTo);
		Ok(p, false);
		ApplicationController.eventInfo[Hint2] = true;
		Ok(p, true);
		// The move lock holds from the opening until the screen move.
		Assert.True(ApplicationController.onMoveLock);
		HostLoop.Run(0.9f);
		// The move comes after about a second: not at 0.9 s, but by 1.1 s.
		Assert.NotEqual(MoveTo, ApplicationController.nowScreenNo);
		HostLoop.Run(0.2f);
		Assert.Equal(MoveTo, ApplicationController.nowScreenNo);
	}
}
