/*
 * The start. Unity is the host that loads the game's scripts; this console program does the
 * host's part and no more: it builds the title scene, runs the frame loop for a few seconds, as
 * the game starts on a phone, and prints what the title shows. It reads Unity's player arguments
 * -screen-width N -screen-height N for the screen size.
 */
using System;
using EngineHost;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		HostLoop.Reset();
		int width = Screen.width, height = Screen.height;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "-screen-width") width = int.Parse(args[i + 1]);
			if (args[i] == "-screen-height") height = int.Parse(args[i + 1]);
		}
		Screen.SetResolution(width, height, true);

		TitleScene scene = TitleScene.Build();
		HostLoop.Run(3f);

		float music, effect;
		scene.mixer.GetFloat("MusicVolume", out music);
		scene.mixer.GetFloat("EffectVolume", out effect);
		Console.WriteLine("Title: " + scene.TitleButton);
		Console.WriteLine("Language: " + LanguageName(ApplicationController.language));
		Console.WriteLine("Sound: " + (ApplicationController.soundOn == Const.Sound.SOUND_ON ? "on" : "off"));
		Console.WriteLine("Music volume: " + ApplicationController.musicVolume + " (" + music + " dB)");
		Console.WriteLine("Effect volume: " + ApplicationController.effectVolume + " (" + effect + " dB)");
		Console.WriteLine("Screen: " + Screen.width + "x" + Screen.height + "  aspect 3:4 " + ApplicationController.onAspect34
			+ ", 9:19 " + ApplicationController.onAspect919 + ", 1:2 " + ApplicationController.onAspect12);
		HostLoop.Quit();
		return 0;
	}

	static string LanguageName(int language)
	{
		foreach (var f in typeof(Const.Language).GetFields())
			if ((int)f.GetValue(null) == language) return f.Name;
		return language.ToString();
	}
}
