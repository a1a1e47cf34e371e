/*
 * A ScriptableObject with one shared instance, Entity. It is created with CreateInstance the first
 * time it is read (or again if it was destroyed), so Entity is never null.
 */
using UnityEngine;

namespace AutoLocalization
{
	public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
	{
		private static T _instance;

		public static T Entity
		{
			get
			{
				if (_instance == null)
				{
					_instance = ScriptableObject.CreateInstance<T>();
				}
				return _instance;
			}
		}
	}
}
