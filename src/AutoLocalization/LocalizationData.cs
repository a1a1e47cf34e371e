/*
 * Holds the language the UI is shown in. ChangeLanguage keeps the new language and has every
 * LocalizerInterface component in the scene redraw itself: ExecuteEvents is given each GameObject
 * and calls UpdateUI on every such component of it.
 */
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

			GameObject[] objects = Object.FindObjectsOfType<GameObject>();
			for (int i = 0; i < objects.Length; i++)
			{
				ExecuteEvents.Execute<LocalizerInterface>(objects[i], null, (x, y) => x.UpdateUI());
			}
		}
	}
}
