/*
 * Lets the player pick the game language from a board of twelve buttons, marking the current
 * choice with a checked sprite. Awake shows the title as text or, for Arabic, as an image, and
 * Start then marks the current language. Each language button goes through ChangeLanguage, which
 * stores the value in ApplicationController.language, saves it to PlayerPrefs, redraws the title
 * and checks, and tells every object tagged TitleLocalize to refresh; most buttons then also
 * switch the AutoLocalization data. The close button plays a punch animation and destroys the
 * board.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

//言語切り替えボード
public class LanguageBoard : MonoBehaviour 
{
	public Image m_EnglishButtonImage;

	public Image m_JapaneseButtonImage;

	public Image m_CSButtonImage;

	public Image m_CTButtonImage;

	public Image m_SpanishButtonImage;

	public Image m_FrenchButtonImage;

	public Image m_GermanButtonImage;

	public Image m_RussianButtonImage;

	public Image m_PortugueseButtonImage;

	public Image m_ItalianButtonImage;

	public Image m_KoreanButtonImage;

	public Image m_ArabicButtonImage;

	/// <summary>
	/// Given to the one button that matches the current language; m_UnCheckedSprite goes to every
	/// other button.
	/// </summary>
	public Sprite m_CheckedSprite;

	public Sprite m_UnCheckedSprite;

	public GameObject m_CloseImageObj;

	public GameObject m_TitleTextObj;

	public GameObject m_TitleARImageObj;

	/// <summary>
	/// Guards the close button against repeat taps; it is never reset because the board is
	/// destroyed when the animation ends.
	/// </summary>
	private bool m_OnButton;

	void Awake()
	{
		DispTitle ();
	}

	/// <summary>
	/// Arabic shows a prebuilt title image in place of the text object, and every other language
	/// shows the text; runs from Awake and again after each language change.
	/// </summary>
	private void DispTitle()
	{
		//アラビア語表示
		if (ApplicationController.language == Const.Language.ARABIC) 
		{
			m_TitleTextObj.SetActive (false);
			m_TitleARImageObj.SetActive (true);
		} 
		else 
		{	
			m_TitleTextObj.SetActive (true);
			m_TitleARImageObj.SetActive (false);
		}
	}
	
	void Start () 
	{
		DispCheck ();
	}

	/// <summary>
	/// Clears all twelve buttons first so exactly one ends up checked; any language value not
	/// matched below, ENGLISH included, falls through to the English button. Example: with KOREAN,
	/// eleven buttons stay unchecked and m_KoreanButtonImage is checked.
	/// </summary>
	private void DispCheck()
	{
		SetAllUnCheckedSprite ();

		if (ApplicationController.language == Const.Language.JAPANESE) 
		{
			m_JapaneseButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.CHINESE_SIMPLIFIED) 
		{
			m_CSButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.CHINESE_TRADITIONAL) 
		{
			m_CTButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.SPANISH) 
		{
			m_SpanishButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.FRENCH) 
		{
			m_FrenchButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.GERMAN) 
		{
			m_GermanButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.RUSSIAN) 
		{
			m_RussianButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.PORTUGUESE) 
		{
			m_PortugueseButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.ITALIAN) 
		{
			m_ItalianButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.KOREAN) 
		{
			m_KoreanButtonImage.sprite = m_CheckedSprite;
		}
		else if (ApplicationController.language == Const.Language.ARABIC) 
		{
			m_ArabicButtonImage.sprite = m_CheckedSprite;
		}
		else 
		{
			m_EnglishButtonImage.sprite = m_CheckedSprite;
		}
	}

	//すべてチェックを外す
	private void SetAllUnCheckedSprite()
	{
		m_EnglishButtonImage.sprite = m_UnCheckedSprite;
		m_JapaneseButtonImage.sprite = m_UnCheckedSprite;
		m_CSButtonImage.sprite = m_UnCheckedSprite;
		m_CTButtonImage.sprite = m_UnCheckedSprite;
		m_SpanishButtonImage.sprite = m_UnCheckedSprite;
		m_FrenchButtonImage.sprite = m_UnCheckedSprite;
		m_GermanButtonImage.sprite = m_UnCheckedSprite;
		m_RussianButtonImage.sprite = m_UnCheckedSprite;
		m_PortugueseButtonImage.sprite = m_UnCheckedSprite;
		m_ItalianButtonImage.sprite = m_UnCheckedSprite;
		m_KoreanButtonImage.sprite = m_UnCheckedSprite;
		m_ArabicButtonImage.sprite = m_UnCheckedSprite;
	}

	//英語
	public void OnEnglishButton()
	{
		ChangeLanguage (Const.Language.ENGLISH);
		// Runs after ChangeLanguage, so the TitleLocalize refresh inside it has already happened
		// before the AutoLocalization language changes.
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.English);
	}

	/// <summary>
	/// The value is stored and saved before DispTitle, DispCheck and the TitleLocalize broadcast,
	/// because all of them read ApplicationController.language, not _language.
	/// </summary>
	private void ChangeLanguage(int _language)
	{
		//音再生
		PlayTapSound ();

		//言語情報をステータスにセット
		ApplicationController.language = _language;
		SaveLanguage ();

		//テキスト表示等
		DispTitle ();

		//チェック
		DispCheck ();
		
		//タイトルのローカライズ表示を更新
		GameObject[] _localizeArray = GameObject.FindGameObjectsWithTag ("TitleLocalize");
		
		// SendMessage can reach a private method, so a private SetLocalize such as the one in
		// TitleUIObj can be called; an empty result array skips the loop.
		for(int i = 0;i < _localizeArray.Length; i++)
		{
			_localizeArray [i].SendMessage ("SetLocalize");
		}
	}

	//音再生
	private void PlayTapSound()
	{
		// The audio controller is looked up by tag on each tap; FindWithTag returns null when no
		// object carries the tag.
		GameObject.FindWithTag ("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
	}

	//日本語
	public void OnJapaneseButton()
	{
		ChangeLanguage (Const.Language.JAPANESE);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.Japanese);
	}

	//中国語(簡体字)
	public void OnCSButton()
	{
		ChangeLanguage (Const.Language.CHINESE_SIMPLIFIED);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.ChineseSimplified);
	}

	//中国語(繁体字)
	public void OnCTButton()
	{
		ChangeLanguage (Const.Language.CHINESE_TRADITIONAL);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.ChineseTraditional);
	}

	//スペイン語
	public void OnSpanishButton()
	{
		ChangeLanguage (Const.Language.SPANISH);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.Spanish);
	}

	//フランス語
	public void OnFrenchButton()
	{
		ChangeLanguage (Const.Language.FRENCH);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.French);
	}

	//ドイツ語
	public void OnGermanButton()
	{
		ChangeLanguage(Const.Language.GERMAN);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.German);
	}

	//ロシア語
	public void OnRussianButton()
	{
		ChangeLanguage(Const.Language.RUSSIAN);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.Russian);
	}

	//ブラジルポルトガル語
	public void OnPortugueseButton()
	{
		ChangeLanguage(Const.Language.PORTUGUESE);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.Portuguese);
	}

	//イタリア語
	public void OnItalianButton()
	{
		ChangeLanguage (Const.Language.ITALIAN);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.Italian);
	}

	//韓国語
	public void OnKoreanButton()
	{
		ChangeLanguage(Const.Language.KOREAN);
		AutoLocalization.SingletonScriptableObject<AutoLocalization.LocalizationData>.Entity.ChangeLanguage (AutoLocalization.AvailableLanguage.Korean);
	}

	//アラビア語
	public void OnArabicButton()
	{
		ChangeLanguage(Const.Language.ARABIC);
	}

	//現在のステータスを保存
	private void SaveLanguage ()
	{
		// The int language value is stored under Const.PlayerPrefsKey.Language, and Save writes
		// PlayerPrefs out at once rather than waiting for the application to quit.
		PlayerPrefs.SetInt (Const.PlayerPrefsKey.Language, ApplicationController.language);
		PlayerPrefs.Save ();
	}

	//閉じるボタン
	public void OnCloseButton () 
	{	
		if (m_OnButton) 
		{
			return;
		}
		//音再生
		PlayTapSound ();

		m_OnButton = true;

		//閉じるボタン アニメーションあと消去
		m_CloseImageObj.transform.DOPunchScale (new Vector3 (0.5f, 0.5f, 0.5f), 0.1f, 1, 0).OnComplete (()=>
		{
			Destroy(gameObject);
		});
	}
}
