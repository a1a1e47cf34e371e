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

	public class Sprite : Object
	{
		public Rect rect { get; set; }
		public Texture2D texture { get; set; }
	}

	public class Shader : Object { }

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
		public bool HasProperty(string propertyName) { return m_Colors.ContainsKey(propertyName); }
	}

	public class Renderer : Component
	{
		Material m_Shared = new Material();
		Material m_Instance;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return m_Shared; } set { m_Shared = value; m_Instance = null; } }
		/// <summary>The renderer's own copy of its material, made on first use, as in Unity.</summary>
		public Material material
		{
			get { if (m_Instance == null) m_Instance = new Material(m_Shared); return m_Instance; }
			set { m_Instance = value; }
		}
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		internal void CopyFrom(Renderer src)
		{
			m_Shared = src.m_Shared;
			m_Instance = src.m_Instance == null ? null : new Material(src.m_Instance);
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; }

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public Color backgroundColor { get; set; }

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

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		/// <summary>The last state asked for by Play.</summary>
		public string playedState { get; private set; }

		public void SetTrigger(string name) { m_Parameters[name] = true; }
		public void ResetTrigger(string name) { m_Parameters[name] = false; }
		public void SetBool(string name, bool value) { m_Parameters[name] = value; }
		public bool GetBool(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetInteger(string name, int value) { m_Parameters[name] = value; }
		public int GetInteger(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetFloat(string name, float value) { m_Parameters[name] = value; }
		public float GetFloat(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void Play(string stateName) { playedState = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { playedState = stateName; }
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
		/// <summary>Set by Play, cleared by Stop: nothing is heard.</summary>
		public bool isPlaying { get; private set; }
		/// <summary>The last clip given to PlayOneShot.</summary>
		public AudioClip lastOneShot { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { lastOneShot = c; }
		public void PlayOneShot(AudioClip c, float volumeScale) { lastOneShot = c; }
	}

	public class ParticleSystem : Component
	{
		float m_PlayStart = -1f;
		bool m_Stopped;

		/// <summary>How long one cycle lasts, and the particles' lifetime after it, in seconds.</summary>
		[field: SerializeField] public float duration { get; set; } = 1f;
		[field: SerializeField] public float startLifetime { get; set; } = 1f;
		[field: SerializeField] public bool loop { get; set; }
		[field: SerializeField] public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return IsAlive(false) && !m_Stopped; } }

		internal override void EngineActivated() { if (playOnAwake) Play(); }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			m_PlayStart = Time.time;
			m_Stopped = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			m_Stopped = true;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
		}
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { if (m_Stopped) m_PlayStart = -1f; }
		public bool IsAlive() { return IsAlive(true); }
		public bool IsAlive(bool withChildren)
		{
			bool alive = m_PlayStart >= 0 && !m_Stopped && (loop || Time.time - m_PlayStart < duration + startLifetime);
			return alive || withChildren && Children().Any(p => p.IsAlive(false));
		}
		IEnumerable<ParticleSystem> Children() { return gameObject.GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this); }
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public float mass { get; set; } = 1f;
		public void AddForce(Vector3 force) { velocity = velocity + force / mass; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class MeshCollider : Collider { }

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public class AsyncOperation : YieldInstruction
	{
		readonly Action m_Activate;
		bool m_Loaded;

		internal AsyncOperation(bool done) { isDone = done; progress = done ? 1f : 0f; }
		internal AsyncOperation(Action activate)
		{
			m_Activate = activate;
			allowSceneActivation = true;
			Engine.s_Operations.Add(this);
		}

		public bool isDone { get; private set; }
		public float progress { get; private set; }
		public bool allowSceneActivation { get; set; }

		/// <summary>One frame of loading; returns true when the operation is done.</summary>
		internal bool Tick()
		{
			if (!m_Loaded) { m_Loaded = true; progress = 0.9f; return false; }
			if (!allowSceneActivation) return false;
			if (m_Activate != null) m_Activate();
			progress = 1f;
			isDone = true;
			return true;
		}
	}
}
