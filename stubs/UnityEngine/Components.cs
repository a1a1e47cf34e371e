/*
 * Stand-in for the Unity engine (UnityEngine): the built-in components and assets the scripts use.
 * Nothing is drawn, played or simulated: what a renderer, an animator, an audio source, a particle
 * system or a rigidbody would show is kept as a plain value the scripts and the host can read
 * (a colour, a trigger, isPlaying, a velocity). Camera.main is the enabled camera on the active
 * object tagged MainCamera.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }


	public class Material : Object
	{
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			foreach (var kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color value) { m_Colors[propertyName] = value; }
		public Color GetColor(string propertyName)
		{
			Color c;
			return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}
	}

	public class Renderer : Component
	{
		Material m_Shared = new Material();
		Material m_Instance;
		/// <summary>The renderer's own copy of its material, made on first use, as in Unity.</summary>
		public Material material
		{
			get { if (m_Instance == null) m_Instance = new Material(m_Shared); return m_Instance; }
			set { m_Instance = value; }
		}
		internal void CopyFrom(Renderer src)
		{
			m_Shared = src.m_Shared;
			m_Instance = src.m_Instance == null ? null : new Material(src.m_Instance);
		}
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> m_Triggers = new Dictionary<string, bool>();

		public void SetTrigger(string name) { m_Triggers[name] = true; }
		public void ResetTrigger(string name) { m_Triggers[name] = false; }
		/// <summary>Whether the trigger is set.</summary>
		public bool GetBool(string name) { bool v; return m_Triggers.TryGetValue(name, out v) && v; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		/// <summary>Set by Play, cleared by Stop: nothing is heard.</summary>
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		float m_PlayStart = -1f;
		bool m_Stopped;

		/// <summary>How long one cycle lasts, and the particles' lifetime after it, in seconds.</summary>
		[field: SerializeField] public float duration { get; set; } = 1f;
		[field: SerializeField] public float startLifetime { get; set; } = 1f;
		public bool isPlaying { get { return IsAlive(false) && !m_Stopped; } }

		/// <summary>Plays on awake, as a new particle system does.</summary>
		internal override void EngineActivated() { Play(true); }

		public void Play(bool withChildren)
		{
			m_PlayStart = Time.time;
			m_Stopped = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
		}
		public void Stop(bool withChildren)
		{
			m_Stopped = true;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
		}
		public void Clear(bool withChildren) { if (m_Stopped) m_PlayStart = -1f; }
		public bool IsAlive(bool withChildren)
		{
			bool alive = m_PlayStart >= 0 && !m_Stopped && Time.time - m_PlayStart < duration + startLifetime;
			return alive || withChildren && Children().Any(p => p.IsAlive(false));
		}
		IEnumerable<ParticleSystem> Children() { return gameObject.GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this); }
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionZ = 8, FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public RigidbodyConstraints constraints { get; set; }
	}

	public class Collider : Component { }

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public class AsyncOperation : YieldInstruction
	{
		readonly Action m_Activate;
		bool m_Loaded;

		internal AsyncOperation(bool done) { isDone = done; }
		internal AsyncOperation(Action activate)
		{
			m_Activate = activate;
			allowSceneActivation = true;
			Engine.s_Operations.Add(this);
		}

		public bool isDone { get; private set; }
		public bool allowSceneActivation { get; set; }

		/// <summary>One frame of loading; returns true when the operation is done.</summary>
		internal bool Tick()
		{
			if (!m_Loaded) { m_Loaded = true; return false; }
			if (!allowSceneActivation) return false;
			if (m_Activate != null) m_Activate();
			isDone = true;
			return true;
		}
	}
}
