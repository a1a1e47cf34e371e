/*
 * Stand-in for the Unity engine (UnityEngine): the player's services the scripts call. Time is
 * driven by the host loop's frames; PlayerPrefs is really saved to a text file (one
 * "key<TAB>type<TAB>value" line per key, type i, f or s); Resources.Load reads the JSON data files
 * under Resources/ beside the game's assembly, or an object the host registered; Debug.Log and
 * Application.OpenURL print one line each to standard output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		internal static float time { get; private set; }
		/// <summary>
		/// Unlike Unity, where this is real time since startup, this stub returns the sum of the
		/// frame steps the host passed to Advance, so it stands still between frames.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }

		internal static void Advance(float dt) { deltaTime = dt; time += dt; }
		internal static void Reset() { deltaTime = 0; time = 0; }
	}

	public static class Debug
	{
		/// <summary>False (a release build) unless the host sets it.</summary>
		public static bool isDebugBuild { get; set; }
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum SystemLanguage
	{
		/// <summary>
		/// The members take the values 0 to 13 in this order, unlike Unity's SystemLanguage, which
		/// lists many more languages and numbers these ones differently, so casts to int differ.
		/// </summary>
		Arabic, Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish,
		ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		/// <summary>
		/// Settable here, while Unity's Application.platform is read-only and reports the player
		/// actually running.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = CultureLanguage();

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>The device language, from the process's culture.</summary>
		internal static SystemLanguage CultureLanguage()
		{
			CultureInfo c = CultureInfo.CurrentUICulture;
			switch (c.TwoLetterISOLanguageName)
			{
				case "ja": return SystemLanguage.Japanese;
				case "ar": return SystemLanguage.Arabic;
				case "ko": return SystemLanguage.Korean;
				case "fr": return SystemLanguage.French;
				case "de": return SystemLanguage.German;
				case "it": return SystemLanguage.Italian;
				case "es": return SystemLanguage.Spanish;
				case "pt": return SystemLanguage.Portuguese;
				case "ru": return SystemLanguage.Russian;
				case "zh":
					return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				case "en": return SystemLanguage.English;
				case "iv": return SystemLanguage.English;
				default: return SystemLanguage.Unknown;
			}
		}
	}

	public static class Screen
	{
		internal const int DefaultWidth = 1080, DefaultHeight = 1920;
		public static int width { get; private set; } = DefaultWidth;
		public static int height { get; private set; } = DefaultHeight;
		/// <summary>
		/// The new size shows at once and fullscreen is ignored, while Unity applies a resolution
		/// change only when the current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Input
	{
		public static bool multiTouchEnabled { get; set; } = true;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
		static string s_Path;

		/// <summary>~/.config/unity3d/Game/PlayerPrefs.txt, or the file PLAYERPREFS_FILE names.</summary>
		internal static string DefaultPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(env)) return env;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Game", "PlayerPrefs.txt");
			}
		}

		static void EnsureOpen() { if (s_Path == null) Open(DefaultPath); }

		internal static void Open(string path)
		{
			s_Path = path;
			s_Values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string v = string.Join("\t", p, 2, p.Length - 2);
				if (p[1] == "i") s_Values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (p[1] == "f") s_Values[p[0]] = float.Parse(v, CultureInfo.InvariantCulture);
				else s_Values[p[0]] = v;
			}
		}

		public static void Save()
		{
			EnsureOpen();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_Path)));
			var sb = new StringBuilder();
			foreach (var kv in s_Values.OrderBy(k => k.Key, StringComparer.Ordinal))
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(kv.Key).Append('\t').Append(type).Append('\t').Append(v).Append('\n');
			}
			File.WriteAllText(s_Path, sb.ToString(), new UTF8Encoding(false));
		}

		public static bool HasKey(string key) { EnsureOpen(); return s_Values.ContainsKey(key); }
		public static void DeleteKey(string key) { EnsureOpen(); s_Values.Remove(key); }
		public static void DeleteAll() { EnsureOpen(); s_Values.Clear(); }

		public static void SetInt(string key, int value) { EnsureOpen(); s_Values[key] = value; }
		public static void SetFloat(string key, float value) { EnsureOpen(); s_Values[key] = value; }
		public static void SetString(string key, string value) { EnsureOpen(); s_Values[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			EnsureOpen();
			object v;
			return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			EnsureOpen();
			object v;
			return s_Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			EnsureOpen();
			object v;
			return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
		static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// An object the host registered under the path, or the data file Resources/path.json (a
		/// ScriptableObject of the class its "m_Script" names); null where nothing is there.
		/// </summary>
		public static Object Load(string path)
		{
			Object o;
			if (s_Registered.TryGetValue(path, out o)) return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			string json = File.ReadAllText(file, Encoding.UTF8);
			string script;
			using (JsonDocument doc = JsonDocument.Parse(json))
				script = doc.RootElement.GetProperty("m_Script").GetString();
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(script, false))
				.FirstOrDefault(t => t != null);
			if (type == null) return null;
			Object asset = (Object)JsonSerializer.Deserialize(json, type, s_Json);
			asset.name = Path.GetFileName(path);
			s_Registered[path] = asset;
			return asset;
		}


		/// <summary>
		/// Returns an operation already done and frees nothing, unlike Unity, which unloads the
		/// assets nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }
	}
}
