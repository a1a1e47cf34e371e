/*
 * The base of every test: a clean engine (no objects, time at zero, a release build, the default
 * screen), a PlayerPrefs file of the test's own, and ApplicationController's shared statics back
 * at their start values. Tests run one at a time, as they share that state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EngineHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		HostLoop.Reset(PrefsFile);
		foreach (FieldInfo f in typeof(ApplicationController).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			object v = f.GetValue(null);
			if (v is Array) Array.Clear((Array)v, 0, ((Array)v).Length);
			else if (f.FieldType.IsValueType) f.SetValue(null, Activator.CreateInstance(f.FieldType));
		}
		for (int i = 0; i < ApplicationController.itemTBL.Length; i++) ApplicationController.itemTBL[i] = 99;
		// The ad service's one rewarded video, fresh as at launch: no handlers of an earlier test's objects.
		foreach (FieldInfo f in typeof(GoogleMobileAds.Api.RewardBasedVideoAd).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			f.SetValue(GoogleMobileAds.Api.RewardBasedVideoAd.Instance, null);
	}

	/// <summary>What the action prints.</summary>
	protected static string Out(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { action(); }
		finally { Console.SetOut(console); }
		return w.ToString();
	}

	/// <summary>The menu board as its prefab holds it.</summary>
	protected static MenuBoard Menu()
	{
		GameObject board = Build.Obj("MenuBoard");
		object[] fields = new[] { "m_TitleImageObj", "m_CloseImageObj", "m_HowToPlayTextObj", "m_HowToPlayARImageObj",
			"m_LanguageTextObj", "m_LanguageARImageObj", "m_CreditObj", "m_GrpDebugButtonObj" }
			.SelectMany(f => new object[] { f, Build.Obj(f.Substring(2), board) }).ToArray();
		return Build.Add<MenuBoard>(board, fields);
	}

	/// <summary>A script's exception fails the test: Unity would only log it.</summary>
	public virtual void Dispose()
	{
		var errors = HostLoop.ScriptExceptions.ToArray();
		HostLoop.Reset(PrefsFile);
		File.Delete(PrefsFile);
		if (errors.Length > 0) throw new AggregateException("a script threw", errors);
	}
}
