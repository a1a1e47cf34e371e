/*
 * Small builders for the objects a test hands to the game, as the scene or a prefab would hold
 * them: a named (and tagged) GameObject under a parent, and a component whose serialized fields
 * are set before its Awake runs.
 */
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
}
