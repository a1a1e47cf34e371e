/*
 * Stand-in for the Unity engine: the smaller modules the scripts use (UnityEngine.SceneManagement,
 * .Audio, .Playables, .U2D, .EventSystems, .iOS) and WWW. A scene load completes over the frame
 * loop and destroys every root object not kept by DontDestroyOnLoad (scenes
 * themselves are not written). WWW makes a real HTTP GET.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> m_Task;

		public WWW(string url)
		{
			this.url = url;
			m_Task = s_Client.GetByteArrayAsync(url);
		}

		public string url { get; private set; }
		public bool isDone { get { return m_Task.IsCompleted; } }
		public string error
		{
			get
			{
				if (!isDone || m_Task.Status == TaskStatus.RanToCompletion) return null;
				Exception e = m_Task.Exception?.GetBaseException();
				return e != null ? e.Message : "canceled";
			}
		}
		/// <summary>
		/// The downloaded image, sized from a PNG's header (0x0 for a body that is no PNG); its
		/// pixels are not decoded by the stand-in.
		/// </summary>
		public Texture2D textureNonReadable
		{
			get
			{
				if (!isDone || error != null) return null;
				byte[] b = m_Task.Result;
				bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				return new Texture2D(png ? BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(16)) : 0,
					png ? BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(20)) : 0) { name = url };
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0 }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static string s_Active = "";

		public static Scene GetActiveScene() { return new Scene { name = s_Active }; }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			return new AsyncOperation(() =>
			{
				Engine.LoadSingleScene();
				s_Active = sceneName;
			});
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> m_Values = new Dictionary<string, float>();
		public bool SetFloat(string name, float value) { m_Values[name] = value; return true; }
		public bool GetFloat(string name, out float value) { return m_Values.TryGetValue(name, out value); }
		public bool ClearFloat(string name) { return m_Values.Remove(name); }
	}
}

namespace UnityEngine.Playables
{
	public enum PlayState { Paused = 0, Playing = 1 }

	/// <summary>A timeline is not played: Play sets Playing for the director's duration, then Paused.</summary>
	public class PlayableDirector : Behaviour
	{
		float m_Start = -1f;
		bool m_Playing;
		public double duration { get; set; }
		public PlayState state
		{
			get
			{
				if (m_Playing && duration > 0 && Time.time - m_Start >= duration) m_Playing = false;
				return m_Playing ? PlayState.Playing : PlayState.Paused;
			}
		}
		public void Play() { m_Start = Time.time; m_Playing = true; }
	}
}

namespace UnityEngine.U2D
{
	/// <summary>Nothing of it is called; UIController names its namespace.</summary>
	public class SpriteAtlas : Object { }
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public class UIBehaviour : MonoBehaviour { }

	public class BaseEventData { }

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		/// <summary>Calls the function on every active, enabled component of the target that is a T.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null || !target.activeInHierarchy) return false;
			bool handled = false;
			foreach (Component c in target.m_Components.ToList())
			{
				if (!(c is T) || c is Behaviour && !((Behaviour)c).enabled) continue;
				functor((T)(object)c, eventData);
				handled = true;
			}
			return handled;
		}
	}
}

namespace UnityEngine.iOS
{
	public static class Device
	{
		/// <summary>The in-app review prompt: nothing is shown; one line is printed.</summary>
		public static bool RequestStoreReview()
		{
			Console.WriteLine("RequestStoreReview: the in-app review prompt");
			return true;
		}
	}
}
