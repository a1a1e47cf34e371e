/*
 * Switches the title and button labels between Japanese and English objects each time the object
 * is enabled, and again whenever SetLocalize arrives by message. Every language other than
 * Japanese gets the English objects, and each pair always has exactly one object active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleUIObj : MonoBehaviour 
{
	[SerializeField]
	private GameObject m_TitleJPNObj;

	[SerializeField]
	private GameObject m_TitleENGObj;

	[SerializeField]
	private GameObject m_StartButtonTextJPNObj;

	[SerializeField]
	private GameObject m_StartButtonTextENGObj;

	[SerializeField]
	private GameObject m_LoadButtonTextJPNObj;

	[SerializeField]
	private GameObject m_LoadButtonTextENGObj;

	void OnEnable()
	{
		SetLocalize ();
	}

	private void SetLocalize()
	{
		m_TitleJPNObj.SetActive (ApplicationController.language == Const.Language.JAPANESE);
		m_TitleENGObj.SetActive (ApplicationController.language != Const.Language.JAPANESE);

		m_StartButtonTextJPNObj.SetActive (ApplicationController.language == Const.Language.JAPANESE);
		m_StartButtonTextENGObj.SetActive (ApplicationController.language != Const.Language.JAPANESE);

		m_LoadButtonTextJPNObj.SetActive (ApplicationController.language == Const.Language.JAPANESE);
		m_LoadButtonTextENGObj.SetActive (ApplicationController.language != Const.Language.JAPANESE);
	}
}
