/*
 * Drawers, shoji and hinged doors. A SendMessageButton tap sends the open message to the
 * tagged object, its DOTween tween moves it over the frame loop, and the sound is played by the
 * AudioMixerController; SetInitProc and the hint state messages set a pose at once.
 */
using EngineHost;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds only a tagged AudioMixerController and the mechanism under test, so each sound assertion
/// can come from that one source.
/// </summary>
public class MechanismTweenTests : GameTest
{
	/// <summary>
	/// The two poses differ by 0.5 on z, the drawer's m_MoveDistance.
	/// </summary>
	static readonly Vector3 Closed = new Vector3(1f, 2f, 3f), Open = new Vector3(1f, 2f, 3.5f);
	readonly AudioSource m_Audio;

	public MechanismTweenTests()
	{
		GameObject audioObj = Build.Obj("AudioMixerController", null, "AudioMixerController");
		m_Audio = audioObj.AddComponent<AudioSource>();
		AudioMixerController mixer = Build.Add<AudioMixerController>(audioObj, "m_AudioSource", m_Audio);
		// Each clip is named after its field, so m_Audio.clip.name tells which open sound played.
		foreach (string sound in new[] { "m_OpenHikidashiSound", "m_OpenShojiSound", "m_OpenHirakidoSound" })
			HostLoop.SetField(mixer, sound, new AudioClip { name = sound });
	}

	static void Tap(string tag, string message)
	{
		// The button sends message to the object tagged tag, the same route a tap takes in the
		// room.
		Build.Add<SendMessageButton>(Build.Obj("Button"), "m_SendTag", tag, "m_SendMessage", message).OnSendMessageButton();
	}

	/// <summary>
	/// The type parameter lets one setup build a plain drawer or a shoji; both move 0.5 along z
	/// from Closed, tied to event 40 when onOpenEvent is true.
	/// </summary>
	static Transform Drawer<T>(bool onOpenEvent = false) where T : HikidashiController
	{
		GameObject go = Build.Obj("hikidashi", null, "Hikidashi1");
		go.transform.localPosition = Closed;
		return Build.Add<T>(go, "Type", HikidashiController.m_OpenDirection.z, "m_MoveDistance", 0.5f,
			"m_OnOpenEvent", onOpenEvent, "m_EventNo", 40).transform;
	}

	// A door frame tagged Hiraki1, turned 30 degrees in the room, with two doors at 10 and -10
	// degrees, opening to 100 and -80.
	static Transform[] Doors(bool twin, bool onOpenEvent = false)
	{
		GameObject go = Build.Obj("hiraki", null, "Hiraki1");
		go.transform.localRotation = Quaternion.Euler(0f, 30f, 0f);
		GameObject door1 = Build.Obj("door1", go), door2 = Build.Obj("door2", go);
		door1.transform.localRotation = Quaternion.Euler(0f, 10f, 0f);
		door2.transform.localRotation = Quaternion.Euler(0f, -10f, 0f);
		Build.Add<HirakiController>(go, "m_Hiraki1Obj", door1, "m_Hiraki2Obj", door2, "m_OnDoubleHiraki", twin,
			"m_OpenAngle1", new Vector3(0f, 100f, 0f), "m_OpenAngle2", new Vector3(0f, -80f, 0f),
			"m_OnOpenEvent", onOpenEvent, "m_EventNo", 40);
		return new[] { door1.transform, door2.transform };
	}

	/// <summary>
	/// Compares whole rotations instead of Euler y, which reads -10 back as 350; the message shows
	/// the y angle on failure.
	/// </summary>
	static void AssertAngles(Transform[] doors, float y1, float y2)
	{
		Assert.True(doors[0].localRotation.Equals(Quaternion.Euler(0f, y1, 0f)), "door1 at " + doors[0].localEulerAngles.y);
		Assert.True(doors[1].localRotation.Equals(Quaternion.Euler(0f, y2, 0f)), "door2 at " + doors[1].localEulerAngles.y);
	}

	[Theory]
	[InlineData(false, "m_OpenHikidashiSound")]
	[InlineData(true, "m_OpenShojiSound")]
	public void Hikidashi_TapSlidesItOpenOverTimeAndCloseSlidesItBack(bool shoji, string sound)
	{
		Transform drawer = shoji ? Drawer<ShojiController>() : Drawer<HikidashiController>();

		Tap("Hikidashi1", "OpenHikidashi");
		HostLoop.Run(0.5f);
		// Partway through, z must lie strictly between the two poses, showing the move is tweened;
		// the further 0.6 s lets it finish.
		Assert.InRange(drawer.localPosition.z, 3.01f, 3.49f);
		Assert.Equal(sound, m_Audio.clip.name);
		HostLoop.Run(0.6f);
		Assert.Equal(Open, drawer.localPosition);

		// Screen150 closes it when its camera move ends; a second close does nothing.
		m_Audio.clip = null;
		drawer.SendMessage("CloseHikidashi");
		HostLoop.Run(1.1f);
		Assert.Equal(Closed, drawer.localPosition);
		Assert.Equal(sound, m_Audio.clip.name);
		// Cleared again so the second close, on a drawer already shut, can be seen to play
		// nothing, checked without running the loop.
		m_Audio.clip = null;
		drawer.SendMessage("CloseHikidashi");
		Assert.Null(m_Audio.clip);
	}

	[Theory]
	[InlineData(true, true, true)]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	public void Hikidashi_SetInitProcOpensOnlyForItsSavedEventAndHintsRestoreThatPose(bool onOpenEvent, bool saved, bool open)
	{
		// The drawer opens only when onOpenEvent is on and event 40 is saved, the first row.
		ApplicationController.eventInfo[40] = saved;
		Transform drawer = Drawer<HikidashiController>(onOpenEvent);
		// Moved to zero first, so SetInitProc must set either pose itself.
		drawer.localPosition = Vector3.zero;

		drawer.SendMessage("SetInitProc");
		Assert.Equal(open ? Open : Closed, drawer.localPosition);

		// A hint page shows the other pose at once; closing the hint restores the room's pose.
		GameObject.FindWithTag("Hikidashi1").SendMessage(open ? "CloseStateHikidashi" : "OpenStateHikidashi");
		Assert.Equal(open ? Closed : Open, drawer.localPosition);
		drawer.SendMessage("RestoreStateHikidashi");
		Assert.Equal(open ? Open : Closed, drawer.localPosition);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Hiraki_TapSwingsOneOrBothDoorsOpenOverTimeAndCloseSwingsThemBack(bool twin)
	{
		Transform[] doors = Doors(twin);

		Tap("Hiraki1", "OpenHiraki");
		HostLoop.Run(0.5f);
		// Halfway through the swing, door1 lies strictly between its start of 10 and its end of
		// 100 degrees.
		Assert.InRange(doors[0].localEulerAngles.y, 11f, 99f);
		HostLoop.Run(0.6f);
		// With one door only door1 swings; door2 stays at its -10 start.
		AssertAngles(doors, 100f, twin ? -80f : -10f);
		Assert.Equal("m_OpenHirakidoSound", m_Audio.clip.name);

		// The close message goes to the frame, the doors' parent.
		doors[0].parent.SendMessage("CloseHiraki");
		HostLoop.Run(1.1f);
		AssertAngles(doors, 10f, -10f);
	}

	[Fact]
	public void Hiraki_SetInitProcOpensForItsSavedEventAndHintsRestoreThatPose()
	{
		// Event 40 is saved and onOpenEvent is on, so SetInitProc sets both doors to their open
		// angles at once, without running the loop.
		ApplicationController.eventInfo[40] = true;
		Transform[] doors = Doors(true, onOpenEvent: true);
		GameObject hiraki = doors[0].parent.gameObject;

		hiraki.SendMessage("SetInitProc");
		AssertAngles(doors, 100f, -80f);
		hiraki.SendMessage("CloseStateHiraki");
		AssertAngles(doors, 10f, -10f);
		hiraki.SendMessage("RestoreStateHiraki");
		AssertAngles(doors, 100f, -80f);
	}
}
