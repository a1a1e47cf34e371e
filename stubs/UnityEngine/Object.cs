/*
 * Stand-in for the Unity engine (UnityEngine): Object, the base of everything the scene holds.
 * A destroyed object compares equal to null, as in Unity. Instantiate makes a deep copy of a
 * GameObject, its components' fields and its children; references that point inside the original
 * point inside the copy. Destroy takes effect at the end of the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId = 1;
		readonly int m_Id = s_NextId++;
		string m_Name = "";
		internal bool m_Destroyed;
		internal bool m_DestroyPending;

		/// <summary>A component's name is its GameObject's, as in Unity.</summary>
		public string name
		{
			get
			{
				Component c = this as Component;
				return c != null && c.m_GameObject != null ? c.m_GameObject.name : m_Name;
			}
			set
			{
				Component c = this as Component;
				if (c != null && c.m_GameObject != null) c.m_GameObject.name = value;
				else m_Name = value ?? "";
			}
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return m_Id; }
		public override string ToString() { return m_Name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			Engine.ScheduleDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject go in Engine.ActiveObjects())
			{
				if (type.IsAssignableFrom(typeof(GameObject))) { list.Add(go); continue; }
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !(c is Behaviour && !((Behaviour)c).enabled)) list.Add(c);
			}
			return list.ToArray();
		}

		// ---- Instantiate ----

		public static Object Instantiate(Object original) { return Clone(original, null, null, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, position, rotation); }

		static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original)) throw new ArgumentException("Instantiate was given no object to copy");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				// A data asset (ScriptableObject, Sprite, ...): a shallow copy of its fields.
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				foreach (FieldInfo f in AllFields(original.GetType())) f.SetValue(copy, f.GetValue(original));
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			Transform t = root.transform;
			if (parent != null) t.SetParentNoNotify(parent);
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;
			Engine.AddRoot(root);
			Engine.RefreshActive(root);
			return original is GameObject ? (Object)root : map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, true);
			map[src] = dst;
			dst.tag = src.tag;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			Transform st = src.transform, dt = dst.transform;
			map[st] = dt;
			dt.CopyPose(st);
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = dst;
				dst.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in st.m_Children.ToList())
			{
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.SetParentNoNotify(dt, false);
			}
			return dst;
		}

		internal static IEnumerable<FieldInfo> AllFields(Type t)
		{
			for (; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		/// <summary>What Unity serializes: a script's public and [SerializeField] fields, and all of a built-in component's state.</summary>
		static bool Serialized(FieldInfo f)
		{
			if (f.DeclaringType.Assembly == typeof(Object).Assembly) return true;
			if (f.IsNotSerialized || f.IsInitOnly) return false;
			return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
		}

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			// Only what Unity serializes is copied; other fields keep their initial values.
			foreach (FieldInfo f in AllFields(src.GetType()))
			{
				if (!Serialized(f)) continue;
				f.SetValue(dst, CopyValue(f.GetValue(src), map));
			}
			if (src is Behaviour) ((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
			if (src is Renderer) ((Renderer)dst).CopyFrom((Renderer)src);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)v, out mapped) ? mapped : v;
			}
			if (v is Array)
			{
				Array a = (Array)v;
				Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			Type t = v.GetType();
			if (v is IDictionary)
			{
				IDictionary nd = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in (IDictionary)v) nd[e.Key] = CopyValue(e.Value, map);
				return nd;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (t.IsClass && t != typeof(string) && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t))
			{
				object n = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	public class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)] public class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
