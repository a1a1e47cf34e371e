/*
 * Tests moving between numbered screens: wall arrows, screen buttons, back buttons, the routing
 * buttons of particular screen classes, the lock image, the light switches and the tap-area
 * toggle. Each test loads a room into the field r, registers screens by number with private field
 * values, and jumps to a start screen with Go. It then drives buttons and the host loop and
 * asserts ApplicationController.nowScreenNo and what is shown. Button, Part, Go and Arrive all
 * work on r, so every test assigns r first. Arrive puts a test on screen 110 with the given
 * fields, having come from 100.
 */
using System;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
	Room r;
	/// <summary>
	/// For example, Button("Right") reads the wall's private m_RightButtonObj field.
	/// </summary>
	GameObject Button(string side) { return HostLoop.GetField<GameObject>(r.Wall, "m_" + side + "ButtonObj"); }

	/// <summary>
	/// transform.Find returns null for a missing path, so a wrong name throws
	/// NullReferenceException here rather than failing an assert.
	/// </summary>
	GameObject Part(string name) { return r.Shown.transform.Find(name).gameObject; }

	/// <summary>
	/// The tap area is a child tagged ScreenButton with an Image, which gives each ScreenButton a
	/// graphic whose alpha the tap-area toggle test reads.
	/// </summary>
	static GameObject TapArea(Component screen)
	{
		GameObject tap = Build.Obj("Tap", screen.gameObject, "ScreenButton");
		tap.AddComponent<Image>();
		return tap;
	}

	void Go(int screenNo)
	{
		// One step after the message lets the new screen be instantiated before the caller
		// asserts.
		r.Wall.SendMessage("OnScreenButton", screenNo);
		HostLoop.Step();
	}

	[Fact]
	public void PanelWall_MovesLeftToTheNextScreenAndTweensTheCameraToItsTablePose()
	{
		r = Room.Load();
		// A one-row camera table for screen 110 is registered under "Data/RoomCameraPos": position
		// 1,2,3, y rotation 90 and field of view 50.
		var table = ScriptableObject.CreateInstance<Entity_CameraPos>();
		table.sheets.Add(new Entity_CameraPos.Sheet());
		table.sheets[0].list.Add(new Entity_CameraPos.Param { screen = 110, posx = 1, posy = 2, posz = 3, rotatey = 90, fov = 50 });
		HostLoop.Register("Data/RoomCameraPos", table);
		Room.Screen<ScreenController>(100, "m_LeftScreenNo", 110, "m_RightScreenNo", 120);
		ScreenController s110 = Room.Screen<ScreenController>(110, "m_RightScreenNo", 100, "m_BackScreenNo", 100, "m_OnMoveCamera", true);
		GameObject unit = Build.Obj("Dial", s110.gameObject, "UnitShikake");
		Build.Obj("GrpButtonObj", unit);
		Build.Add<UnitShikakeDial3>(unit, "m_Dial1Pass", "bidamaCha", "m_Dial2Pass", "bidamaAka", "m_Dial3Pass", "bidamaKiro");
		Build.Obj("Image", Button("Right")).AddComponent<Image>();
		RightButton right = Button("Right").AddComponent<RightButton>();
		Go(100);
		Assert.True(Button("Left").activeSelf && Button("Right").activeSelf && !Button("Back").activeSelf);

		// One step after OnLeftButton, the current screen is 110, the previous screen is 100, and
		// Right is hidden while the camera moves.
		r.Wall.OnLeftButton();
		HostLoop.Step();
		right.OnRightButton();     // ignored: the camera is moving

		Assert.Equal(new[] { 110, 100 }, new[] { ApplicationController.nowScreenNo, ApplicationController.beforeScreenNo });
		Assert.Equal("Screen110(Clone)", r.Shown.name);
		Assert.Equal(1, r.Scene.panelWallCanvasParent.childCount);
		Assert.False(Button("Right").activeSelf);
		// After 0.4 the camera x is only partway toward 1. After another 0.5 it sits exactly on
		// the table pose, and the arrows match screen 110, which has no left neighbour.
		HostLoop.Run(0.4f);
		Assert.InRange(r.Scene.camera.transform.localPosition.x, 0.1f, 0.9f);
		HostLoop.Run(0.5f);
		Assert.Equal(new Vector3(1, 2, 3), r.Scene.camera.transform.localPosition);
		Assert.Equal(new Vector3(0, 90, 0), r.Scene.camera.transform.localEulerAngles);
		Assert.Equal(50f, r.Scene.camera.fieldOfView);
		Assert.True(!Button("Left").activeSelf && Button("Right").activeSelf && Button("Back").activeSelf);
		Assert.False(ApplicationController.onMoveLock);
		Assert.True(r.Shown.transform.Find("Dial/GrpButtonObj").gameObject.activeSelf);
		Assert.True(r.LockImage.activeSelf);
		// With the move lock released, Right now takes the game back to screen 100.
		right.OnRightButton();
		Assert.Equal(100, ApplicationController.nowScreenNo);
	}

	[Theory]
	[InlineData(1920, 90f)]
	[InlineData(2280, 99.7f)]
	[InlineData(2160, 96.5f)]
	public void ScreenController_AScreenWithNoTableRowEndsAtTheFieldOfViewOfTheAspect(int height, float fov)
	{
		// At width 1080, heights 1920, 2280 and 2160 must give fields of view of 90, 99.7 and 96.5
		// when screen 110 has no table row.
		Screen.SetResolution(1080, height, true);
		r = Room.Load();
		Room.Screen<ScreenController>(100, "m_LeftScreenNo", 110);
		Room.Screen<ScreenController>(110, "m_OnMoveCamera", true);
		Go(100);

		r.Wall.OnLeftButton();
		HostLoop.Run(1f);

		Assert.Equal(fov, r.Scene.camera.fieldOfView);
	}

	/// <summary>
	/// Screens 130 to 160 are registered so that any redirect target exists; the single step lets
	/// 110's own setup, including its switches, run.
	/// </summary>
	void Arrive(params object[] fieldsOf110)
	{
		Room.Screen<ScreenController>(100, "m_LeftScreenNo", 110);
		Room.Screen<ScreenController>(110, fieldsOf110);
		foreach (int n in new[] { 130, 140, 150, 160 }) Room.Screen<ScreenController>(n);
		Go(100);
		r.Wall.OnLeftButton();
		HostLoop.Step();
	}

	[Theory]
	[InlineData(false, false, 130)]
	[InlineData(true, false, 140)]
	[InlineData(false, true, 100)]
	public void PanelWall_BackGoesToTheEventBackScreenOnceItsEventIsDoneOrToThePreviousScreen(bool eventDone, bool beforeBack, int expected)
	{
		// When event 20 is not done, back goes to 130; when it is done, back goes to the event
		// back screen 140. If OnBeforeBack is set and the event is not done, back returns to the
		// previous screen, 100.
		r = Room.Load();
		ApplicationController.eventInfo[20] = eventDone;
		Arrive("m_BackScreenNo", 130, "m_OnEventBack", true, "m_EventNo", 20, "m_EventBackScreenNo", 140, "m_OnBeforeBack", beforeBack);

		r.Wall.OnBackButton();

		Assert.Equal(expected, ApplicationController.nowScreenNo);
	}

	[Theory]
	[InlineData(true, true, 150)]
	[InlineData(true, false, 110)]
	[InlineData(false, false, 160)]
	public void ScreenController_SwitchesToAnotherScreenAfterOrBeforeItsEvents(bool event20, bool event21, int expected)
	{
		// With events 20 and 21 both done, the screen switches on to 150. With only 20 done,
		// neither rule fires and it stays at 110. With neither done, the before-event rule sends
		// it to 160.
		r = Room.Load();
		ApplicationController.eventInfo[20] = event20;
		ApplicationController.eventInfo[21] = event21;
		Arrive("m_BackScreenNo", 100, "m_OnSwitchScreen", true, "m_OnSwitchScreenNo", 150, "m_OnSwitchEventNo", new[] { 20, 21 },
			"m_OnSwitchScreenBeforeEvent", true, "m_OnSwitchBeforeEventScreenNo", 160, "m_OnSwitchBeforeEventNo", new[] { 20 });

		Assert.Equal(expected, ApplicationController.nowScreenNo);
	}

	[Theory]
	[InlineData(null, false, false, 200)]
	[InlineData("m_OnChangeScreenForEvent", true, true, 210)]
	[InlineData("m_OnChangeScreenForItem", false, true, 220)]
	[InlineData("m_OnNoMoveScreenForEvent", true, false, 100)]
	[InlineData("m_OnUseItem", false, false, 100)]
	[InlineData("m_OnUseItem", false, true, 200)]
	[InlineData("m_OnEndEvent", false, false, 100)]
	[InlineData("m_OnEndEvent", true, false, 200)]
	public void ScreenButton_SendsTheScreenItsEventAndItemRedirectsPick(string redirect, bool eventDone, bool itemSelected, int expected)
	{
		// All rows share event 30 and item 5. With no redirect, the tap goes to 200. Event 30 done
		// sends it to 210, and a selected item to 220. NoMoveForEvent keeps it on 100 once the
		// event is done. UseItem and EndEvent move only with a selected item or a finished event.
		r = Room.Load();
		ScreenController s100 = Room.Screen<ScreenController>(100, "m_BackScreenNo", 1);
		ScreenButton tap = Room.Add<ScreenButton>(TapArea(s100), "m_ScreenNo", 200, "m_ChangeScreenEventNo", 30, "m_ChangeScreenNo", 210,
			"m_NoMoveEventNo", 30, "m_ItemNo", 5, "m_UseItemScreenNo", 220, "m_UseItemNo", 5, "m_EndEventNo", 30);
		if (redirect != null) HostLoop.SetField(tap, redirect, true);
		foreach (int n in new[] { 200, 210, 220 }) Room.Screen<ScreenController>(n);
		Go(100);
		ApplicationController.eventInfo[30] = eventDone;
		ApplicationController.itemInfo[5] = itemSelected ? Const.ItemInfo.SELECT_ITEM : Const.ItemInfo.GET_ITEM;

		r.Shown.GetComponentsInChildren<ScreenButton>()[0].OnScreenButton();

		Assert.Equal(expected, ApplicationController.nowScreenNo);
	}

	[Theory]
	[InlineData(false, true, 200)]
	[InlineData(true, false, 200)]
	[InlineData(true, true, 210)]
	public void BackButton_GoesToItsEventScreenOnceItsEventIsDone(bool useEvent, bool eventDone, int expected)
	{
		// Only when m_UseEvent is set and event 30 is done does back go to 210; otherwise it goes
		// to 200.
		r = Room.Load();
		foreach (int n in new[] { 200, 210 }) Room.Screen<ScreenController>(n);
		ApplicationController.eventInfo[30] = eventDone;
		BackButton back = Build.Add<BackButton>(Build.Obj("Back"), "m_UseEvent", useEvent, "m_ScreenNo", 200, "m_EventNo", 30, "m_EventScreenNo", 210);

		back.OnBackButton();

		Assert.Equal(expected, ApplicationController.nowScreenNo);
	}

	[Fact]
	public void LockImage_ShowsLockedThenUnlocksWithItsSound_ShikakeButtonPressesIn()
	{
		r = Room.Load();
		Room.Screen<ScreenController>(100);
		LockImageObj lockObj = r.LockImage.GetComponent<LockImageObj>();
		Go(100);
		// The lock shows the "Lock" sprite first. Unlocking swaps in "Unlock" and plays its sound,
		// and the next screen change hides the lock.
		r.Scene.ui.SendMessage("DispLockImage", true);
		Assert.True(r.LockImage.activeSelf);
		Assert.Equal("Lock", HostLoop.GetField<Image>(lockObj, "m_LockImage").sprite.name);

		r.Scene.ui.SendMessage("UnlockLockImage");
		Assert.Equal("Unlock", HostLoop.GetField<Image>(lockObj, "m_LockImage").sprite.name);
		Assert.True(HostLoop.GetField<AudioSource>(lockObj, "m_AudioSource").isPlaying);
		Go(100);
		Assert.False(r.LockImage.activeSelf);

		// The knob starts at zero, so pressing is expected to offset it by (2,-2,0) and releasing
		// to put it back at zero.
		GameObject knob = Build.Obj("Knob");
		ShikakeButton press = Build.Add<ShikakeButton>(Build.Obj("Press"), "m_Obj", knob);
		press.OnPointerDown();
		Assert.Equal(new Vector3(2, -2, 0), knob.transform.localPosition);
		press.OnPointerUp();
		Assert.Equal(Vector3.zero, knob.transform.localPosition);
	}

	/// <summary>
	/// These are field and child-name pairs wiring Screen300's objects, so Part can find them by
	/// the same names.
	/// </summary>
	static readonly object[] Screen300Parts = { "m_ScreenButton310Obj", "B310", "m_OpenShojiButtonObj", "Open", "m_OpenShojiObj", "Opened",
		"m_ScreenButton306Obj", "B306", "m_ScreenButton307Obj", "B307", "m_DarkLightObj", "Dark", "m_DarkSpotLightObj", "DarkSpot", "m_SpotLightObj", "Spot" };

	[Fact]
	public void LightScreens_ShowTheDarkAndSpotObjectsOfTheSwitches()
	{
		r = Room.Load();
		Room.Screen<Screen100>(100, "m_DarkLightObj", "Dark");
		Room.Screen<Screen300>(300, Screen300Parts);
		Room.Screen<Screen306>(306, "m_DarkObj", "Dark", "m_DarkLightObj", "DarkLight", "m_SpotLightObj", "Spot", "m_PurpleColor", new Color32(1, 2, 3, 4));
		Room.Screen<Screen305>(305);
		// The washitsu switch is off and the blue and red switches are on. Screen 300 then hides
		// Dark but shows both spot objects in its own colour, while 306 shows DarkLight and uses
		// its configured colour.
		ApplicationController.m_OnWashitsuSwitch = false;
		ApplicationController.m_OnBlueSwitch = ApplicationController.m_OnRedSwitch = true;

		Go(100);
		Assert.True(Part("Dark").activeSelf);
		Go(300);
		Assert.Equal(new[] { false, true, true, true }, new[] { Part("Dark").activeSelf, Part("DarkSpot").activeSelf, Part("Spot").activeSelf, Part("B306").activeSelf });
		Assert.Equal((Color)new Color32(169, 32, 199, 55), Part("Spot").GetComponent<Image>().color);
		Go(306);
		Assert.Equal(new[] { false, true }, new[] { Part("Dark").activeSelf, Part("DarkLight").activeSelf });
		Assert.Equal((Color)new Color32(1, 2, 3, 4), Part("Spot").GetComponent<Image>().color);
		Go(305);
		// darkLight_shomeiSwitch is shown on 305 and hidden again on returning to 100.
		Assert.True(r["darkLight_shomeiSwitch"].activeSelf);
		Go(100);
		Assert.False(r["darkLight_shomeiSwitch"].activeSelf);
	}

	[Theory]
	[InlineData(true, false, false, false)]
	[InlineData(false, false, true, false)]
	[InlineData(false, true, false, true)]
	public void Screen300_ShowsNoDarkWhileTheMainSwitchIsOnAndASpotOnlyForAColourSwitch(bool main, bool blue, bool dark, bool spot)
	{
		// With the main switch on, Dark, the spots and button 306 are all hidden. With everything
		// off, only Dark shows. The blue switch alone shows both spots but not Dark.
		r = Room.Load();
		Room.Screen<Screen300>(300, Screen300Parts);
		ApplicationController.m_OnWashitsuSwitch = main;
		ApplicationController.m_OnBlueSwitch = blue;

		Go(300);

		Assert.Equal(new[] { dark, spot, spot }, new[] { Part("Dark").activeSelf, Part("DarkSpot").activeSelf, Part("Spot").activeSelf });
		Assert.Equal(!main, Part("B306").activeSelf);
	}

	[Theory]
	[InlineData("Screen200", "OnScreenButtonFune", "6", 203, 0)]
	[InlineData("Screen209", "OnScreenButtonFune", "6 11 12", 207, 0)]
	[InlineData("Screen251", "OnSofaButton", "sofa", 260, 0)]
	[InlineData("Screen300", "OnScreenButton301", "43", 303, 0)]
	[InlineData("Screen300", "OnScreenButton301", "43 45", 305, 0)]
	[InlineData("Screen660", "OnHirakiButton", "89 83", 662, 0)]
	[InlineData("Screen670", "OnDoorButton", "91", 673, 0)]
	[InlineData("Screen753", "OnUseHammerButton", "15 41", 755, 0.6f)]
	[InlineData("Screen753", "OnUseHammerButton", "15", 0, 0.6f)]
	public void RoutingButtons_SendTheScreenTheirFlagsPick(string screen, string button, string flags, int expected, float wait)
	{
		// Each row names a screen class, the message it sends and the flags it sets; "sofa" sets
		// RoomController.m_OnMoveSofaCusion instead of an event. An expected value of 0 means the
		// screen number must stay 0.
		r = Room.Load();
		Room.Screen<ScreenController>(expected);
		foreach (string f in flags.Split(' '))
			if (f == "sofa") RoomController.m_OnMoveSofaCusion = true;
			else ApplicationController.eventInfo[int.Parse(f)] = true;
		// The hammer is selected in every row, so the hammer rows differ only by whether event 41
		// is set.
		ApplicationController.itemInfo[Const.Item.HAMMER] = Const.ItemInfo.SELECT_ITEM;
		GameObject buttons = Build.Obj(screen);
		// Type.GetType returns null for an unknown name, so each screen string must match a class
		// in ScreenController's assembly.
		buttons.AddComponent(typeof(ScreenController).Assembly.GetType(screen));

		buttons.SendMessage(button);
		// Only the hammer rows wait, 0.6, because their screen change happens after a delay rather
		// than at once.
		if (wait > 0) HostLoop.Run(wait);

		Assert.Equal(expected, ApplicationController.nowScreenNo);
	}

	[Fact]
	public void DispButtonArea_TogglesTheTapAreaOfEveryScreenButton()
	{
		r = Room.Load();
		ScreenController s100 = Room.Screen<ScreenController>(100);
		Room.Add<ScreenButton>(TapArea(s100));
		Room.Add<ScreenButton>(TapArea(s100));
		Go(100);
		DispButtonAreaButton area = Build.Add<DispButtonAreaButton>(Build.Obj("DispButtonArea"));

		// Each Image colour is converted to Color32, so alpha is compared as a byte from 0 to 255.
		Func<int[]> alphas = () => r.Shown.GetComponentsInChildren<Image>().Select(i => (int)((Color32)i.color).a).ToArray();

		area.OnDispButtonAreaButton();
		// The first press sets both tap areas to alpha 150. That setting survives re-entering
		// screen 100, and the second press sets alpha 0.
		Assert.Equal(new[] { 150, 150 }, alphas());
		Go(100);
		Assert.Equal(new[] { 150, 150 }, alphas());
		area.OnDispButtonAreaButton();
		Assert.Equal(new[] { 0, 0 }, alphas());
	}
}
