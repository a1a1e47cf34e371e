using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
	Room r;
	GameObject Button(string side) { return HostLoop.GetField<GameObject>(r.Wall, "m_" + side + "ButtonObj"); }

	void Go(int screenNo)
	{
		r.Wall.SendMessage("OnScreenButton", screenNo);
		HostLoop.Step();
	}

	[Fact]
	public void J12_PanelWall_MovesLeftToTheNextScreenAndTweensTheCameraToItsTablePose()
	{
		r = Room.Load();
		var table = ScriptableObject.CreateInstance<Entity_CameraPos>();
		table.sheets.Add(new Entity_CameraPos.Sheet());
		table.sheets[0].list.Add(new Entity_CameraPos.Param { screen = 110, posx = 1, posy = 2, posz = 3, rotatey = 90, fov = 50 });
		HostLoop.Register("Data/RoomCameraPos", table);
		Room.Screen<ScreenController>(100, "m_LeftScreenNo", 110, "m_RightScreenNo", 120);
		ScreenController s110 = Room.Screen<ScreenController>(110, "m_RightScreenNo", 100, "m_BackScreenNo", 100, "m_OnMoveCamera", true);
		GameObject unit = Build.Obj("Dial", s110.gameObject, "UnitShikake");
		Build.Obj("GrpButtonObj", unit);
		Build.Add<UnitShikakeDial3>(unit, "m_Dial1Pass", "bidamaCha", "m_Dial2Pass", "bidamaAka", "m_Dial3Pass", "bidamaKiro");
		Go(100);
		Assert.True(Button("Left").activeSelf && Button("Right").activeSelf && !Button("Back").activeSelf);

		r.Wall.OnLeftButton();
		HostLoop.Step();
		r.Wall.OnRightButton();     // ignored: the camera is moving

		Assert.Equal(new[] { 110, 100 }, new[] { ApplicationController.nowScreenNo, ApplicationController.beforeScreenNo });
		Assert.Equal(new[] { "Screen110(Clone)" }, new[] { r.Scene.panelWallCanvasParent.GetChild(0).name });
		Assert.Equal(1, r.Scene.panelWallCanvasParent.childCount);
		Assert.False(Button("Right").activeSelf);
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
	}
}
