/*
 * The room's machines in the shared room fixture. Animation clips and physics are
 * not simulated: where the game passes through an animation event or a trigger, the test calls the
 * handler the engine would call (the robots' grip events, MarbleCheckPoint.OnTriggerEnter).
 */
using System.Linq;
using EngineHost;
using PathologicalGames;
using UnityEngine;
using Xunit;
using AC = ApplicationController;

public class RoomMechanismTests : GameTest
{
	const string K = "KarakuriBeya/";

	static bool Turning(Component c) { return !c.transform.localRotation.Equals(Quaternion.identity); }

	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	static (Vector3, Quaternion, bool) Pose(Transform t) { return (t.localPosition, t.localRotation, t.gameObject.activeSelf); }

	/// <summary>Haguruma on the named KarakuriBeya objects, started as the scene's are.</summary>
	static Haguruma[] Gears(Room r, params string[] names)
	{
		Haguruma[] g = names.Select(n => Room.Add<Haguruma>(r[K + n])).ToArray();
		HostLoop.Step();
		return g;
	}

	static T Robo<T>(int n, params object[] fields) where T : Component
	{
		GameObject go = GameObject.FindWithTag("Robo" + n);
		go.AddComponent<Animator>();
		return Room.Add<T>(go, fields);
	}

	static bool Trigger(int robo, string name) { return GameObject.FindWithTag("Robo" + robo).GetComponent<Animator>().GetBool(name); }

	/// <summary>A lever screen (Screen902/910) with the lever its Start looks up.</summary>
	static T LeverScreen<T>(Room r, string lever) where T : Component
	{
		Build.Obj(lever, r["KarakuriBeya"]);
		T s = Room.Add<T>(Build.Obj(typeof(T).Name));
		HostLoop.Step();
		return s;
	}

	static SendMessageButton Button(string message, int doneEvent, float interval)
	{
		return Build.Add<SendMessageButton>(Build.Obj("Button"), "m_SendTag", "RoomController", "m_SendMessage", message,
			"m_IntervalTime", interval, "m_OnNoSendEvent", true, "m_NoSendEventNo", doneEvent);
	}

	[Fact]
	public void KidoMarbleMachine_TurnsTheGears_SpawnsARisingRiftEverySecond_AndPansTo733()
	{
		Room r = Room.Load();
		Haguruma gear = Gears(r, "ka_marble_haguruma")[0];
		Transform grp = Room.Add<MarbleRiftGRP>(r[K + "ka_marble_riftGRP"]).transform;
		HostLoop.GetField<GameObject>(r.Rc, "m_BidamaRiftPrefab").AddComponent<MarbleRift>();
		Room.Screen<ScreenController>(733);
		HostLoop.Step();

		r.Rc.SendMessage("KidoMarbleMachine");
		HostLoop.Run(1.1f);
		GameObject first = GameObject.FindWithTag("MarbleRift");
		Assert.Equal(1, Count("MarbleRift"));
		Assert.True(Turning(gear));
		HostLoop.Run(1.95f);	// the camera has come down to the machine and starts along it
		Assert.Equal(new Vector2(1.623f, -10.815f), new Vector2(Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z));
		Assert.InRange(Camera.main.transform.localPosition.x, -10.3f, -10.1485f);
		HostLoop.Run(3.55f);
		Assert.Equal(6, Count("MarbleRift"));
		Assert.InRange(first.transform.localPosition.y, 1f, 2.5f);
		Assert.InRange(grp.localPosition.y, 1f, 2.5f);
		Assert.Equal(733, AC.nowScreenNo);
		HostLoop.Run(8f);
		Assert.True(first == null);
		Assert.Equal(13, Count("MarbleRift"));
		Assert.Equal(3.3f, grp.localPosition.y, 4);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void StopRift_ClearsTheRiftsAndStopsTheSpawnerOnlyWhileTheGearsAndTargetRun(bool flags)
	{
		Room r = Room.Load();
		Transform grp = Room.Add<MarbleRiftGRP>(r[K + "ka_marble_riftGRP"]).transform;
		HostLoop.Step();
		AC.eventInfo[15] = AC.eventInfo[41] = flags;

		r.Rc.SendMessage("MoveRiftGRP");
		HostLoop.Run(2.1f);
		r.Rc.SendMessage("StopRift");
		HostLoop.Run(2f);

		Assert.Equal(flags ? 0 : 4, Count("MarbleRift"));
		Assert.Equal(!flags, grp.localPosition.y > 0f);
	}

	[Theory]
	[InlineData(false, 751)]
	[InlineData(true, 753)]
	public void MoveMarbleStopPlate_LowersThePlateThenEvent49PicksTheScreen(bool marbleSet, int screen)
	{
		Room r = Room.Load();
		Room.Screen<ScreenController>(screen);
		AC.eventInfo[49] = marbleSet;

		r.Rc.SendMessage("MoveMarbleStopPlate");
		HostLoop.Run(1.1f);

		Assert.Equal(0.79f, r[K + "ka_marble_stop_plate"].transform.localPosition.y);
		Assert.Equal(screen, AC.nowScreenNo);
	}

	[Fact]
	public void MarbleCheckPoint_OrdersTheFiveMarblesByZIntoPotAngo_AndCheckPotAngoGivesTheSame()
	{
		Room r = Room.Load();
		r.Rc.SendMessage("SetRoom");
		GameObject point = r[K + "MarbleCollider/MarbleCheckPoint"];
		Room.Add<MarbleCheckPoint>(point);
		r.Rc.SendMessage("SetBidama");
		GameObject ao = GameObject.FindWithTag("bidama");
		Assert.Equal(new Vector3(-12.274f, 0.926f, -10.8142f), ao.transform.localPosition);
		// In colour order SHIRO, CHA, KIRO, AO, AKA; by z: CHA, KIRO, AO, SHIRO, AKA.
		GameObject[] marbles = { r["bidamaShiro"], r["bidamaCha"], r["bidamaKiro"], ao, r["bidamaAka"] };
		float[] z = { -7.3f, -7.6f, -7.5f, -7.45f, -7.28f };
		for (int i = 0; i < 5; i++) marbles[i].transform.localPosition = new Vector3(0f, 0f, z[i]);
		r.Rc.SendMessage("SetActiveMarbleCheckPoint");

		// Shiro bounces out and back in before all five have come; Aka does so after them.
		foreach (GameObject m in marbles) m.AddComponent<Collider>();
		int[] arrival = { 4, 0, 0, 3, 1, 2 };
		foreach (int a in arrival)
		{
			Assert.False(AC.eventInfo[53]);
			point.SendMessage("OnTriggerEnter", marbles[a].GetComponent<Collider>());
		}
		int[] order = { 1, 2, 3, 0, 4 };
		Assert.Equal(order, AC.potAngo);
		Assert.StartsWith(new string('0', 53) + "1", PlayerPrefs.GetString("EventInfo"));
		point.SendMessage("OnTriggerEnter", marbles[4].GetComponent<Collider>());
		Assert.Equal(order, AC.potAngo);
		Assert.Equal("12304", PlayerPrefs.GetString("PotAngo"));

		AC.eventInfo[53] = false;
		System.Array.Clear(AC.potAngo, 0, 5);
		PlayerPrefs.DeleteKey("PotAngo");
		r.Rc.SendMessage("CheckPotAngo");

		Assert.Equal(order, AC.potAngo);
		Assert.Equal("12304", PlayerPrefs.GetString("PotAngo"));
		Assert.True(AC.eventInfo[53] && !point.activeSelf);
		Assert.Equal(new[] { -7.3709f, -7.6051f, -7.52835f, -7.451973f, -7.2897f }, marbles.Select(m => m.transform.localPosition.z));
	}

	[Theory]
	[InlineData(false, false, 700)]
	[InlineData(false, true, 731)]
	[InlineData(true, true, 721)]
	public void MoveHaguruma_TurnsTheGearsItsFlagsAllow_ThenGoesToTheScreenTheyPick(bool gearSet, bool targetDown, int screen)
	{
		Room r = Room.Load();
		Haguruma[] g = Gears(r, "ka_haguruma_chu1", "set_item_haguruma", "ka_haguruma_mato");
		Room.Screen<ScreenController>(screen);
		AC.eventInfo[25] = gearSet;
		AC.eventInfo[41] = targetDown;

		r.Rc.SendMessage("MoveHaguruma");
		HostLoop.Run(0.9f);
		Assert.Equal(new[] { true, gearSet, targetDown }, g.Select(Turning));
		Assert.Equal(0, AC.nowScreenNo);
		HostLoop.Run(0.2f);
		Assert.Equal(screen, AC.nowScreenNo);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SetHaguruma_ShowsTheGear_AndOnlyWithTheMainGearsTurningStartsItAndGoesTo721(bool mainTurning)
	{
		Room r = Room.Load();
		r.Rc.SendMessage("SetRoom");
		Haguruma[] g = Gears(r, "set_item_haguruma", "ka_haguruma_sho3");
		Room.Screen<ScreenController>(721);
		AC.eventInfo[15] = mainTurning;

		r.Rc.SendMessage("SetHaguruma");
		Assert.True(g[0].gameObject.activeSelf);
		Assert.Equal(mainTurning, AC.onMoveLock);
		HostLoop.Run(1.1f);
		Assert.Equal(new[] { mainTurning, mainTurning }, g.Select(Turning));
		HostLoop.Run(1f);
		Assert.Equal(mainTurning ? 721 : 0, AC.nowScreenNo);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void MoveMatoHaguruma_DropsTheTarget_ThenTheTurningSho1LeadsTo731_OrTheButtonsReturn(bool mainTurning)
	{
		Room r = Room.Load();
		Room.Add<HagurumaSho1>(r[K + "ka_haguruma_sho1"]);
		Haguruma[] g = Gears(r, "ka_haguruma_mato", "ka_haguruma_sho2");
		Room.Screen<ScreenController>(731);
		AC.eventInfo[15] = mainTurning;
		r.Rc.SendMessage("SetRoom");
		Transform target = g[0].transform;
		Assert.Equal(3.24f, target.localPosition.y);

		r.Rc.SendMessage("MoveMatoHaguruma");
		Assert.True(r[K + "ka_haguruma_mato/set_item_kunai"].activeSelf && AC.onMoveLock);
		HostLoop.Run(1.5f);
		Assert.InRange(target.localPosition.y, 0.1f, 3.2f);
		HostLoop.Run(1.1f);
		Assert.Equal(0f, target.localPosition.y);
		HostLoop.Run(1f);

		Assert.Equal(mainTurning ? 731 : 0, AC.nowScreenNo);
		Assert.Equal(new[] { mainTurning, mainTurning }, g.Select(Turning));
		Assert.True(mainTurning || !AC.onMoveLock);
	}

	[Fact]
	public void KaitenController_TurnsAboutItsGridByItsAngleThenCallsBackOnce_SetInitProcPutsItBack()
	{
		TitleScene.Build();
		// Both sit in a room placed away from the world's origin.
		GameObject room = Build.Obj("room");
		room.transform.localPosition = new Vector3(0f, 0f, 5f);
		GameObject grid = Build.Obj("grid", room), piece = Build.Obj("piece", room);
		grid.transform.localPosition = new Vector3(1f, 0f, 0f);
		piece.transform.localPosition = new Vector3(2f, 0f, 0f);
		KaitenController k = Build.Add<KaitenController>(piece, "m_KaitenGridObj", grid, "Type", KaitenController.m_OpenDirection.up,
			"m_KaitenKakudo", 90f, "m_Sokudo", 2f);
		int done = 0;

		k.Kaiten(() => done++);
		HostLoop.Run(0.4f);
		Assert.Equal(0, done);
		HostLoop.Run(0.2f);
		Assert.Equal(1, done);
		Assert.Equal((new Vector3(1f, 0f, -1f), Quaternion.Euler(0, 90, 0), true), Pose(piece.transform));

		piece.SendMessage("SetInitProc");
		Assert.Equal((new Vector3(2f, 0f, 0f), Quaternion.identity, true), Pose(piece.transform));
	}

	[Fact]
	public void CoffeeMachine_LeverRunsTheBeltWhoseStepsDriveTheRobots_ThenTheTableLeverServes()
	{
		Room r = Room.Load();
		GameObject[] cups = Enumerable.Range(1, 4).Select(i => r[K + "ka_conveyor_belt/belt_coffee_cap" + i]).ToArray();
		GameObject[] drippers = Enumerable.Range(1, 4).Select(i => r[K + "ka_conveyor_belt/belt_coffeeDriper" + i]).ToArray();
		GameObject mame = r[K + "ka_shooterMamePlate/roboGet_coffee_mame"], table = r[K + "ka_slideTable"];
		GameObject robo1 = Robo<Robo1>(1, "m_CoffeeMameObj", mame, "m_Robo1HandLObj", "HandL").gameObject;
		Robo<Robo2>(2);
		Room.Add<ConveyorBelt>(r[K + "ka_conveyor_belt"]);
		Robo<Robo3>(3);
		Robo4 robo4 = Robo<Robo4>(4, "m_CoffeeDripperObj", drippers, "m_CoffeeCupObj", cups, "m_Robo4HandLObj", "HandL",
			"m_DriperPlateObj", "Plate", "m_SlideTableObj", table, "m_EFF_teaSteamPrefab", HostLoop.GetField<GameObject>(r.Rc, "m_EFF_teaSteamPrefab"));
		SpawnPool pool = Build.Add<SpawnPool>(Build.Obj("Effect"), "prefabList",
			new[] { "EFF_mameHiku", "EFF_oyu_sosogu", "EFF_mameIreru" }.Select(n => HostLoop.NewPrefab("Effect/" + n).transform).ToArray());
		System.Func<string, int> effects = n => pool.transform.Cast<Transform>().Count(t => t.name.StartsWith(n));
		foreach (int n in new[] { 905, 906, 907, 908, 913 }) Room.Screen<ScreenController>(n);
		Screen902 s902 = LeverScreen<Screen902>(r, "ka_sosaban_kidoLever");
		Screen910 s910 = LeverScreen<Screen910>(r, "ka_sosabanCoffeeLever");
		foreach (int e in new[] { 15, 25, 29 }) AC.eventInfo[e] = true;
		r.Rc.SendMessage("SetRoom");

		s902.OnLeverButton();
		HostLoop.Run(0.5f);
		Assert.True(AC.onMoveLock && !r.ItemSlot.activeSelf);
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[30]);
		HostLoop.Run(2f);
		Assert.True(!r[K + "ka_sosaban_shooterPlate/set_item_coffee_mame"].activeSelf && mame.activeSelf);
		Assert.Equal(905, AC.nowScreenNo);
		HostLoop.Run(13.5f);	// the belt's first stop: Robo2 grinds, then 907
		Assert.True(Trigger(2, "mameHiku") && Trigger(2, "stop"));
		Assert.Equal(907, AC.nowScreenNo);
		HostLoop.Run(35f);	// every stop: Robo3 pours (908), Robo4 takes a dripper
		Assert.Equal(-6.434f, r[K + "ka_conveyor_belt"].transform.localPosition.z);
		Assert.Equal(908, AC.nowScreenNo);
		Assert.True(Trigger(3, "sosoguOwari") && Trigger(4, "driperToru"));
		Assert.Equal(new[] { 4, 4 }, new[] { effects("EFF_mameHiku"), effects("EFF_oyu_sosogu") });

		// The animation events: Robo1 grips the whisk, Robo2 lifts it and Robo1 whisks.
		robo1.SendMessage("GetMame");
		Assert.Equal(906, AC.nowScreenNo);
		Assert.Same(robo1.transform.Find("HandL"), mame.transform.parent);
		GameObject.FindWithTag("Robo2").SendMessage("MameMorau");
		HostLoop.Run(6f);
		Assert.True(Trigger(1, "mameIreowaru") && Trigger(2, "modoru"));
		Assert.Equal(1, effects("EFF_mameIreru"));
		// Robo4 puts each dripper away and each cup, steaming, on the table where SetObject restores it.
		for (int i = 0; i < 4; i++)
		{
			robo4.SendMessage("GetDriper");
			robo4.SendMessage("PutDriper");
			HostLoop.Run(1.7f);
			foreach (string ev in new[] { "GetCoffee", "CoffeeMochiageta", "PutCoffee" }) robo4.SendMessage(ev);
		}
		Assert.All(drippers, d => Assert.False(d.activeSelf));
		Assert.All(cups, c => Assert.True(c.transform.parent == table.transform && c.transform.childCount == 1));
		var placed = cups.Select(c => Pose(c.transform)).ToArray();
		r.Rc.SendMessage("SetRoom");
		HostLoop.Step();
		Assert.Equal(placed, cups.Select(c => Pose(c.transform)));
		Assert.All(cups, c => Assert.Equal(1, c.transform.childCount));

		AC.eventInfo[32] = true;
		s910.OnLeverButton();
		HostLoop.Run(1f);
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[88]);
		Assert.Equal(913, AC.nowScreenNo);
		Assert.Equal(-4.1034f, table.transform.localPosition.x);
	}

	[Theory]
	[InlineData(15)]
	[InlineData(25)]
	[InlineData(29)]
	[InlineData(30)]
	public void Screen902_LeverStartsNothingWithoutGears_LampAndBeans_OrOnceTheCoffeeIsMade(int flipped)
	{
		Room r = Room.Load();
		Screen902 s = LeverScreen<Screen902>(r, "ka_sosaban_kidoLever");
		foreach (int e in new[] { 15, 25, 29 }) AC.eventInfo[e] = true;
		AC.eventInfo[flipped] = !AC.eventInfo[flipped];

		s.OnLeverButton();
		HostLoop.Run(0.5f);

		Assert.False(AC.onMoveLock);
	}

	[Fact]
	public void MoveSlideTable_BeforeTheCoffeeSlidesOutAndBackWithoutSaving_AndIgnoresCallsWhileMoving()
	{
		Room r = Room.Load();
		Transform table = r[K + "ka_slideTable"].transform;

		r.Rc.SendMessage("MoveSlideTable");
		HostLoop.Run(0.3f);
		r.Rc.SendMessage("MoveSlideTable");
		HostLoop.Run(0.3f);
		Assert.Equal(-4.1034f, table.localPosition.x);
		Assert.False(AC.eventInfo[88]);
		Assert.Equal(0, AC.nowScreenNo);

		r.Rc.SendMessage("MoveSlideTable");
		HostLoop.Run(0.6f);
		Assert.Equal(0f, table.localPosition.x);
	}

	[Fact]
	public void SlidePicLever_TurnsTheTwentyPicturesAndSavesTheLever_GachaJiggles_SetRoomRestores()
	{
		Room r = Room.Load();
		Transform[] pics = Enumerable.Range(1, 20).Select(i => Room.Add<SlidePic>(r["Washitsu/wa_slide_pic/wa_slide_pic" + i]).transform).ToArray();
		Transform lever = r["Washitsu/wa_slide_pic_lever"].transform;
		Quaternion packn = Quaternion.Euler(0, 180, 0);
		r.Rc.SendMessage("SetRoom");

		r.Rc.SendMessage("GachaSlidePicLever");
		HostLoop.Run(0.1f);
		Assert.All(pics, p => Assert.InRange(p.localEulerAngles.y, 5f, 39f));
		HostLoop.Run(0.3f);
		Assert.All(pics, p => Assert.Equal(Quaternion.identity, p.localRotation));
		Assert.Equal(-1.5969f, lever.localPosition.z);

		r.Rc.SendMessage("SlidePicLever");
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[57]);
		HostLoop.Run(0.3f);
		Assert.Equal(Const.Lever.HINT_FUNE, AC.slidePicLever);
		HostLoop.Run(0.3f);
		Assert.All(pics, p => Assert.Equal(packn, p.localRotation));
		Assert.Equal(-1.3818f, lever.localPosition.z);
		Assert.Equal(Const.Lever.HINT_PACKN, PlayerPrefs.GetInt("SlidePicLever"));

		r.Rc.SendMessage("SlidePicLever");
		HostLoop.Run(0.6f);
		Assert.All(pics, p => Assert.Equal(Quaternion.identity, p.localRotation));
		Assert.Equal(-1.5969f, lever.localPosition.z);
		Assert.Equal(Const.Lever.HINT_FUNE, PlayerPrefs.GetInt("SlidePicLever", -1));

		AC.slidePicLever = Const.Lever.HINT_PACKN;
		r.Rc.SendMessage("SetRoom");
		Assert.All(pics, p => Assert.Equal(packn, p.localRotation));
		Assert.Equal(-1.3818f, lever.localPosition.z);
	}

	[Theory]
	[InlineData("SetHakoParts", 4, "Yoshitsu/yo_hako_futa/set_item_hako_parts")]
	[InlineData("MoveTanaA", 10, "Yoshitsu/yo_tanaA")]
	[InlineData("UnLockFuneDaiLockBarR", 12, "Yoshitsu/yo_fune_dai_lockBarR")]
	[InlineData("UnLockDengenBox", 14, K + "ka_dengenBox_futa/ka_dengenBox_futa/ka_dengenBox_futa_lock")]
	[InlineData("OpenDengenBox", 14, K + "ka_dengenBox_futa/ka_dengenBox_futa")]
	[InlineData("OpenJewelBoxFuta", 18, K + "ka_jewelBox_futa")]
	[InlineData("TurnAmidaSuji", 26, "Yoshitsu/yo_amida_suji")]
	[InlineData("OpenKaeruHara", 47, "Washitsu/wa_kaeru_hara")]
	public void SendMessageButton_RoomHandlerEndsAtThePoseSetObjectRestoresForItsFlag(string message, int eventNo, string path)
	{
		Room r = Room.Load();
		r.Rc.SendMessage("SetRoom");
		Transform t = r[path].transform;
		var before = Pose(t);

		Button(message, eventNo, 1f).OnSendMessageButton();
		HostLoop.Run(1.6f);
		var after = Pose(t);
		Assert.NotEqual(before, after);

		AC.eventInfo[eventNo] = false;
		r.Rc.SendMessage("SetRoom");
		Assert.Equal(before, Pose(t));
		AC.eventInfo[eventNo] = true;
		r.Rc.SendMessage("SetRoom");
		Assert.Equal(after, Pose(t));
	}

	[Fact]
	public void SendMessageButton_WaitsOutItsInterval_AndSendsNothingOnceItsEventIsDone()
	{
		Room r = Room.Load();
		HostLoop.SetField(r.Scene.audioMixerController, "m_UnlockKeySound", new AudioClip { name = "Unlock" });
		AudioSource se = HostLoop.GetField<AudioSource>(r.Scene.audioMixerController, "m_AudioSource");
		SendMessageButton b = Button("UnLockShoji", 8, 2f);
		Transform key = r["Washitsu/wa_shoji_tobiraR/set_item_key_shoji"].transform;
		Vector3 start = new Vector3(-4.1331f, 0.8012f, -0.1703f), inserted = new Vector3(-4.1331f, 0.7661f, -0.1303f);

		b.OnSendMessageButton();
		Assert.True(key.gameObject.activeSelf && AC.onMoveLock);
		Assert.Equal(start, key.localPosition);
		HostLoop.Run(0.9f);
		Assert.Equal(inserted, key.localPosition);
		Assert.Equal("Unlock", se.clip.name);
		b.OnSendMessageButton();
		Assert.Equal(inserted, key.localPosition);
		HostLoop.Run(1.2f);
		b.OnSendMessageButton();
		Assert.Equal(start, key.localPosition);
		HostLoop.Run(2.1f);
		AC.eventInfo[8] = true;
		b.OnSendMessageButton();
		Assert.Equal(inserted, key.localPosition);
	}

	[Fact]
	public void SofaCushion_Screen251MovesIt_ModosuSnapsItBackAndReleasesIt()
	{
		Room r = Room.Load();
		Transform cushion = r["Yoshitsu/yo_sofa_cusion_one"].transform;
		Screen251 s = Room.Add<Screen251>(Build.Obj("Screen251"));

		s.OnSofaButton();
		HostLoop.Run(0.4f);
		Assert.Equal(new Vector3(-7.74f, 0.96f, 2.516f), cushion.localPosition);
		Assert.True(RoomController.m_OnMoveSofaCusion);

		r.Rc.SendMessage("ModosuSofaCusion");
		Assert.Equal(Vector3.zero, cushion.localPosition);
		Assert.False(RoomController.m_OnMoveSofaCusion);
	}

	[Fact]
	public void Screen212_GivesTheBoat_ThenOpensTheBottomLid_ThenGivesTheICCard_AndLeavingClosesTheLid()
	{
		Room r = Room.Load();
		Transform lid = Build.Obj("yo_hako_sokoFuta", r["Yoshitsu"]).transform;
		lid.localPosition = new Vector3(-9.5f, 0.45f, 1f);
		HostLoop.SetField(r.Scene.ui, "m_ZoomItemBoardPrefab", HostLoop.NewPrefab("Board/ZoomItemBoard"));
		Room.Screen<Screen212>(212);
		Room.Screen<ScreenController>(210);
		r.Wall.SendMessage("OnScreenButton", 212);
		HostLoop.Step();
		Screen212 s = r.Shown.GetComponent<Screen212>();

		s.OnHakoButton();
		Assert.True(AC.eventInfo[5] && AC.itemInfo[Const.Item.FUNE_OMOCHA] == Const.ItemInfo.GET_ITEM);
		s.OnHakoButton();
		Assert.True(AC.onMoveLock);
		s.OnHakoButton();
		Assert.False(AC.eventInfo[42]);
		HostLoop.Run(0.7f);
		Assert.Equal(new Vector3(-9.75f, 0.51f, 1f), lid.localPosition);
		Assert.False(AC.onMoveLock);
		s.OnHakoButton();
		Assert.True(AC.eventInfo[42] && AC.itemInfo[Const.Item.IC_CARD] == Const.ItemInfo.GET_ITEM);

		r.Wall.SendMessage("OnScreenButton", 210);
		HostLoop.Step();
		Assert.Equal(new Vector3(-9.5f, 0.45f, 1f), lid.localPosition);
	}
}
