/*
 * The screens that spawn effects from the "Effect" pool, and the helper scripts on
 * effect prefabs. The pool is set up as in the scene, with its prefabs built as assets.
 */
using System;
using System.Linq;
using EngineHost;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the screens that spawn effects from a SpawnPool named "Effect", and the despawn,
/// self-destruct, rotate and restart helpers used on effect objects. Pool builds the pool from
/// prefabs, and Shown lists its active children. A spawned effect is a child of the pool, and a
/// despawned one stays there inactive, ready for reuse. Particles gives an object a particle system
/// that is done about a second after it starts, and the timing checks rely on that.
/// </summary>
public class EffectPoolTests : GameTest
{
	static SpawnPool Pool(params GameObject[] prefabs)
	{
		return Build.Add<SpawnPool>(Build.Obj("Effect"), "prefabList", prefabs.Select(p => p.transform).ToArray());
	}

	static Transform[] Shown(SpawnPool pool)
	{
		// Only active children count; despawned instances stay as inactive children.
		return pool.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
	}

	static ParticleSystem Particles(GameObject go)
	{
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		// A duration and lifetime of 0.5 s each end the effect at about 1 s, so the tests expect
		// it alive at 0.9 s and gone by 1.6 s.
		ps.duration = ps.startLifetime = 0.5f;
		return ps;
	}

	[Theory]
	[InlineData(110, true, "EFF_tea_steam", 1, -9.46259f)]
	[InlineData(110, false, "EFF_tea_steam", 0, 0f)]
	[InlineData(250, false, "EFF_nagareboshi", 1, 11.6f)]
	[InlineData(451, false, "EFF_tea_steam", 2, 2.57555f)]
	[InlineData(453, false, "EFF_tea_steam", 2, 2.57555f)]
	public void EffectScreens_SpawnTheirEffectsAndReturnThemWhenTheScreenIsLeft(int screenNo, bool event35, string effect, int count, float x)
	{
		TitleScene scene = TitleScene.Build();
		HostLoop.Step();	// the title's start clears the wall
		SpawnPool pool = Pool(HostLoop.NewPrefab("Effect/EFF_tea_steam"), HostLoop.NewPrefab("Effect/EFF_nagareboshi"));
		// Screen 100 is the screen each visit leaves to.
		HostLoop.NewPrefab("Screen/Screen100");
		GameObject screen = HostLoop.NewPrefab("Screen/Screen" + screenNo);
		// The screen's script is found by name in the Game assembly, for example "Screen110".
		Component script = screen.AddComponent(Type.GetType("Screen" + screenNo + ", Game"));
		if (screenNo == 250)
			HostLoop.SetField(script, "m_DarkLightObj", Build.Obj("DarkLightObj", screen));
		ApplicationController.eventInfo[35] = event35;

		// The second visit checks that the pool hands out the same instances again rather than
		// adding more.
		for (int visit = 0; visit < 2; visit++)
		{
			// The panel wall's screen button message moves to the screen; one frame lets the
			// screen spawn.
			scene.panelWall.SendMessage("OnScreenButton", screenNo);
			HostLoop.Step();
			Transform[] shown = Shown(pool);
			Assert.Equal(count, shown.Length);
			Assert.All(shown, e => Assert.StartsWith(effect, e.name));
			if (count > 0)
				Assert.Equal(x, shown[0].position.x, 4);

			scene.panelWall.SendMessage("OnScreenButton", 100);
			HostLoop.Step();
			Assert.Empty(Shown(pool));
			Assert.Equal(count, pool.transform.childCount);	// the next visit reuses them
		}
	}

	[Fact]
	public void FX_TimeDespawn_ReturnsTheEffectToThePoolAfterItsTimeOnEverySpawn()
	{
		GameObject prefab = HostLoop.NewPrefab("Effect/EFF_mameHiku");
		// Spawns twice, so the 2 s despawn is shown to work on each spawn, not only the first.
		prefab.AddComponent<FX_TimeDespawn>().m_DespawnTime = 2f;
		SpawnPool pool = Pool(prefab);

		for (int spawn = 0; spawn < 2; spawn++)
		{
			Transform eff = pool.Spawn(pool.prefabs["EFF_mameHiku"], Vector3.zero, Quaternion.identity);
			HostLoop.Run(1.9f);
			Assert.True(eff.gameObject.activeSelf);
			HostLoop.Run(0.2f);
			Assert.False(eff.gameObject.activeSelf);
		}
	}

	[Fact]
	public void FX_AutoDespawn_ReturnsTheEffectOnceItsParticlesAreDone()
	{
		GameObject prefab = HostLoop.NewPrefab("Effect/EFF_oyu_sosogu");
		Particles(prefab);
		prefab.AddComponent<FX_AutoDespawn>();
		SpawnPool pool = Pool(prefab);

		Transform eff = pool.Spawn(pool.prefabs["EFF_oyu_sosogu"], Vector3.zero, Quaternion.identity);
		HostLoop.Run(0.9f);
		Assert.True(eff.gameObject.activeSelf);
		HostLoop.Run(0.7f);
		Assert.False(eff.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CFX_AutoDestructShuriken_DeactivatesOrDestroysOnceItsParticlesAreDone(bool onlyDeactivate)
	{
		GameObject fx = Build.Obj("fx");
		Particles(fx);
		fx.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;

		HostLoop.Run(0.9f);
		Assert.True(fx.activeSelf);
		HostLoop.Run(0.7f);
		// A destroyed object compares equal to null, so fx != null shows which way the script
		// ended.
		Assert.Equal(onlyDeactivate, fx != null);
		if (onlyDeactivate)
			Assert.False(fx.activeSelf);
	}

	[Fact]
	public void CFX_AutodestructWhenNoChildren_GoesOnceItsLastChildIsGone()
	{
		GameObject fx = Build.Obj("fx");
		GameObject child = Build.Obj("child", fx);
		fx.AddComponent<CFX_AutodestructWhenNoChildren>();

		// The helper keeps the object while it has a child and removes it within 0.1 s of the last
		// child's destroy.
		HostLoop.Run(0.1f);
		Assert.True(fx != null);
		UnityEngine.Object.Destroy(child);
		HostLoop.Run(0.1f);
		Assert.True(fx == null);
	}

	[Fact]
	public void CFX_AutoRotate_TurnsByItsSpeedPerSecond()
	{
		Transform a = Build.Obj("a").transform, b = Build.Obj("b").transform;
		a.gameObject.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0f, 0f, 90f);
		b.gameObject.AddComponent<CFX2_AutoRotate>();	// 40 degrees a second about y

		HostLoop.Run(1f);
		// One second at 90 degrees a second gives 90 about z.
		Assert.Equal(90f, a.localEulerAngles.z, 2);
		Assert.Equal(40f, b.localEulerAngles.y, 2);
	}

	[Fact]
	public void CFX_ShurikenThreadFix_RestartsTheParticlesAFrameAfterItIsEnabled()
	{
		GameObject fx = Build.Obj("fx");
		ParticleSystem ps = Particles(Build.Obj("ps", fx));
		fx.AddComponent<CFX_ShurikenThreadFix>();
		// The child system is not playing when the helper is added, and is playing after one
		// frame.
		Assert.False(ps.isPlaying);

		HostLoop.Step();
		Assert.True(ps.isPlaying);
	}
}
