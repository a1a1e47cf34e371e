/*
 * Small builders for the objects a test hands to the game, as the scene or a prefab would hold
 * them: a named (and tagged) GameObject under a parent, and a component whose serialized fields
 * are set before its Awake runs.
 */
using System;
using System.Reflection;
using EngineHost;
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>Adds T with the given field/value pairs set before its Awake, as a scene load does.</summary>
	public static T Add<T>(GameObject go, params object[] fieldsAndValues) where T : Component
	{
		T c = null;
		HostLoop.LoadScene(() =>
		{
			c = go.AddComponent<T>();
			for (int i = 0; i + 1 < fieldsAndValues.Length; i += 2)
				HostLoop.SetField(c, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
		});
		return c;
	}

	/// <summary>Adds a component as its prefab or scene holds it: each GameObject, component or sprite field gets a child (or sprite) named after it.</summary>
	public static Component Fill(GameObject go, Type type)
	{
		Component c = null;
		HostLoop.LoadScene(() =>
		{
			c = go.AddComponent(type);
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					string name = f.Name.Replace("m_", "");
					if (f.FieldType == typeof(GameObject)) f.SetValue(c, Build.Obj(name, go));
					else if (f.FieldType == typeof(Sprite)) f.SetValue(c, new Sprite { name = name });
					else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, Build.Obj(name, go).AddComponent(f.FieldType));
				}
		});
		return c;
	}

	public static T Fill<T>(GameObject go) where T : Component { return (T)Fill(go, typeof(T)); }

	/// <summary>A board prefab handed to UIController's Inspector field.</summary>
	public static T Board<T>(TitleScene s, string uiField) where T : Component
	{
		GameObject prefab = HostLoop.NewPrefab("Board/" + typeof(T).Name);
		HostLoop.SetField(s.ui, uiField, prefab);
		return Fill<T>(prefab);
	}
}
