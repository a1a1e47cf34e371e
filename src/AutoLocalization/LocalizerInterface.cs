/*
 * Extends IEventSystemHandler so ExecuteEvents can call UpdateUI on implementing components.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace AutoLocalization
{
	public interface LocalizerInterface : IEventSystemHandler {

		void UpdateUI();
	}
}
