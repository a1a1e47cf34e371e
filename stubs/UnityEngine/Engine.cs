/*
 * Stand-in for the Unity engine (UnityEngine): the scene and the player loop behind the public
 * types, in Unity's order. A frame: Start for scripts not yet started, Update, coroutines waiting
 * on null, seconds or an operation, coroutines waiting for the end of the frame, then the
 * destroys that are due (OnDisable, OnDestroy). Awake and OnEnable run when a
 * component is added to an active object or its object becomes active. Not public: the host
 * drives it through EngineHost.HostLoop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> s_Roots = new List<GameObject>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Object> s_Destroys = new List<Object>();
		static readonly Dictionary<string, MethodInfo> s_Lifecycle = new Dictionary<string, MethodInfo>();
		internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
		internal static readonly List<Exception> s_Exceptions = new List<Exception>();
		internal static int s_FrameCount;

		// ---- scene ----

		internal static void AddRoot(GameObject go)
		{
			if (go.m_IsAsset || go.transform.parent != null || s_Roots.Contains(go)) return;
			s_Roots.Add(go);
		}
		internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.m_Children.ToList())
				foreach (GameObject g in Subtree(c.gameObject)) yield return g;
		}

		internal static IEnumerable<GameObject> ActiveObjects()
		{
			return s_Roots.ToList().SelectMany(Subtree).Where(g => g.activeInHierarchy).ToList();
		}

		// ---- lifecycle ----

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				s_Exceptions.Add(inner);
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
				return null;
			}
		}

		internal static void Call(Component c, string method)
		{
			if (!(c is MonoBehaviour)) return;
			string key = c.GetType().FullName + ":" + method;
			MethodInfo m;
			if (!s_Lifecycle.TryGetValue(key, out m))
			{
				m = FindMethod(c.GetType(), method);
				s_Lifecycle[key] = m;
			}
			if (m == null) return;
			object result = Invoke(m, c, null);
			if (result is IEnumerator && method != "OnDestroy" && method != "OnDisable" && c.gameObject.activeInHierarchy)
				((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
		}

		static MethodInfo FindMethod(Type t, string name)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>The method a message reaches: one taking the value when there is one, else one taking nothing.</summary>
		internal static MethodInfo FindMessage(Type t, string name, object value)
		{
			for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
			{
				foreach (MethodInfo m in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
					if (ps.Length == 0) return m;
				}
			}
			return null;
		}

		static int s_Loading;
		static readonly List<Component> s_Deferred = new List<Component>();

		/// <summary>Builds objects as a scene load does: every Awake and OnEnable runs after all are built.</summary>
		internal static void Load(Action build)
		{
			s_Loading++;
			try { build(); }
			finally { s_Loading--; }
			if (s_Loading > 0) return;
			List<Component> deferred = s_Deferred.ToList();
			s_Deferred.Clear();
			foreach (Component c in deferred)
				if (!c.m_Destroyed && c.gameObject.activeInHierarchy) Activate(c);
		}

		internal static void Activate(Component c)
		{
			if (s_Loading > 0) { if (!s_Deferred.Contains(c)) s_Deferred.Add(c); return; }
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) { c.EngineActivated(); return; }
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void RefreshActive(GameObject go)
		{
			foreach (GameObject g in Subtree(go).ToList())
			{
				bool now = g.activeInHierarchy;
				if (now == g.m_WasActive) continue;
				g.m_WasActive = now;
				foreach (Component c in g.m_Components.ToList())
				{
					if (c.m_Destroyed) continue;
					if (now)
					{
						if (g.activeInHierarchy) Activate(c);
					}
					else
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.m_Awoken && mb.m_Enabled) Call(mb, "OnDisable");
						if (mb != null) StopCoroutines(x => x.m_Owner == mb);
					}
				}
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj)
		{
			if (obj.m_DestroyPending) return;
			obj.m_DestroyPending = true;
			s_Destroys.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> all = Subtree(go).ToList();
				foreach (GameObject g in all)
				{
					bool wasActive = g.activeInHierarchy;
					foreach (Component c in g.m_Components.ToList())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && wasActive && mb.m_Enabled && mb.m_Awoken) Call(mb, "OnDisable");
					}
				}
				foreach (GameObject g in all)
				{
					foreach (Component c in g.m_Components.ToList())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.m_Awoken) Call(mb, "OnDestroy");
						StopCoroutines(x => x.m_Owner == c);
						c.m_Destroyed = true;
					}
					g.m_Destroyed = true;
				}
				Transform p = go.transform.parent;
				if (p != null) p.m_Children.Remove(go.transform);
				s_Roots.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				// Destroying a Transform throws here, unlike Unity, which logs an error and leaves
				// the object as it was.
				if (comp is Transform) throw new InvalidOperationException("a Transform goes only with its GameObject");
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.m_Awoken)
				{
					if (mb.m_Enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				StopCoroutines(x => x.m_Owner == comp);
				comp.gameObject.m_Components.Remove(comp);
			}
			obj.m_Destroyed = true;
		}

		// ---- coroutines ----

		internal static void StartCoroutine(Coroutine co)
		{
			co.m_StartFrame = s_FrameCount;
			s_Coroutines.Add(co);
			Advance(co);
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_Coroutines.Where(x => match(x)).ToList())
			{
				c.m_Done = true;
				s_Coroutines.Remove(c);
			}
		}

		static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					s_Exceptions.Add(e);
					Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
					more = false;
					co.m_Stack.Clear();
					co.m_Stack.Push(top);
				}
				if (co.m_Done) return;
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0)
					{
						co.m_Done = true;
						s_Coroutines.Remove(co);
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.m_Stack.Push((IEnumerator)y);
					continue;
				}
				co.m_Wait = y;
				if (y is WaitForSeconds) co.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
				co.m_StartFrame = s_FrameCount;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (co.m_StartFrame == s_FrameCount) return false;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= co.m_ResumeTime - 1e-5f;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			return true;
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToList())
			{
				if (co.m_Done || !Ready(co, endOfFrame)) continue;
				co.m_Wait = null;
				Advance(co);
			}
		}

		// ---- the frame ----

		static List<MonoBehaviour> Behaviours()
		{
			return ActiveObjects().SelectMany(g => g.m_Components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void RunStarts()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				List<MonoBehaviour> pending = Behaviours().Where(b => !b.m_Started && b.m_Awoken && b.m_Enabled).ToList();
				if (pending.Count == 0) return;
				foreach (MonoBehaviour b in pending)
				{
					if (b.m_Started || b.m_Destroyed || !b.isActiveAndEnabled) continue;
					b.m_Started = true;
					Call(b, "Start");
				}
			}
		}

		/// <summary>
		/// Each frame runs Start, Update, the coroutines and the due destroys but never FixedUpdate
		/// or LateUpdate, unlike Unity, which calls LateUpdate every frame and FixedUpdate on its
		/// fixed time step; a script's FixedUpdate or LateUpdate is never reached here.
		/// </summary>
		internal static void Step(float dt)
		{
			Time.Advance(dt);
			s_FrameCount++;
			RunStarts();
			foreach (MonoBehaviour b in Behaviours())
				if (b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled) Call(b, "Update");
			ResumeCoroutines(false);
			UpdateOperations();
			ResumeCoroutines(true);
			ProcessDestroys();
		}

		internal static void ProcessDestroys()
		{
			List<Object> due = s_Destroys.ToList();
			s_Destroys.Clear();
			foreach (Object o in due) DestroyNow(o);
		}

		static void UpdateOperations()
		{
			foreach (AsyncOperation op in s_Operations.ToList())
			{
				if (op.Tick()) s_Operations.Remove(op);
			}
		}

		internal static void LoadSingleScene()
		{
			foreach (GameObject go in s_Roots.ToList())
				if (!go.m_DontDestroyOnLoad) DestroyNow(go);
		}

		/// <summary>
		/// Only OnApplicationQuit runs and PlayerPrefs are saved; no object is destroyed, so
		/// OnDisable and OnDestroy never run on quit, unlike Unity, which tears the scene down
		/// after OnApplicationQuit.
		/// </summary>
		internal static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		internal static void Reset()
		{
			foreach (GameObject go in s_Roots.ToList()) DestroyNow(go);
			s_Roots.Clear();
			s_Coroutines.Clear();
			s_Destroys.Clear();
			s_Operations.Clear();
			s_Exceptions.Clear();
			s_FrameCount = 0;
			s_Deferred.Clear();
			s_Loading = 0;
		}
	}
}
