/*
 * Holds the language the UI is shown in. ChangeLanguage keeps the new language and has every
 * LocalizerInterface component in the scene redraw itself through ExecuteEvents, which calls
 * UpdateUI on each such component of a GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AutoLocalization
{
	public class LocalizationData : SingletonScriptableObject<LocalizationData>
	{
		[SerializeField]
		private AvailableLanguage m_CurrentLanguage = AvailableLanguage.English;

		public AvailableLanguage CurrentLanguage
		{
			get { return m_CurrentLanguage; }
		}

		public void ChangeLanguage(AvailableLanguage language)
		{
			m_CurrentLanguage = language;

			// ExecuteEvents reaches every LocalizerInterface component on a GameObject at once, so
			// each GameObject is sent the event only once.
			HashSet<GameObject> targets = new HashSet<GameObject>();
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			for (int i = 0; i < behaviours.Length; i++)
			{
				if (behaviours[i] is LocalizerInterface)
				{
					targets.Add(behaviours[i].gameObject);
				}
			}

			foreach (GameObject target in targets)
			{
				ExecuteEvents.Execute<LocalizerInterface>(target, null, (x, y) => x.UpdateUI());
			}
		}
	}
}
