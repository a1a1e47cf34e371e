/*
 * Adjusts volume. Start loads the current music and effect volumes into two sliders. Each slider
 * change is sent to the audio mixer controller and kept in ApplicationController, and closing
 * writes both values to PlayerPrefs before the board destroys itself. Awake picks text or Arabic
 * image titles.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



public class SoundBoard : MonoBehaviour {

	public Slider m_MusicVolumeSlider;
	public Slider m_EffectVolumeSlider;
	public GameObject m_CloseImageObj;
	public GameObject m_MusicTitleTextObj;
	public GameObject m_SoundTitleTextObj;
	public GameObject m_ARMusicTitleImageObj;
	public GameObject m_ARSoundTitleImageObj;

	private bool m_OnButton = false;



	private void Awake () {
		if ( ApplicationController.language == Const.Language.ARABIC ) {
			m_MusicTitleTextObj.SetActive ( false );
			m_SoundTitleTextObj.SetActive ( false );
			m_ARMusicTitleImageObj.SetActive ( true );
			m_ARSoundTitleImageObj.SetActive ( true );
		}
		else {
			m_MusicTitleTextObj.SetActive ( true );
			m_SoundTitleTextObj.SetActive ( true );
			m_ARMusicTitleImageObj.SetActive ( false );
			m_ARSoundTitleImageObj.SetActive ( false );
		}
	}



	private void Start() {
		// Assigning Slider.value raises the slider's onValueChanged event when the new value
		// differs from the current one.
		m_MusicVolumeSlider.value = ApplicationController.musicVolume;
		m_EffectVolumeSlider.value = ApplicationController.effectVolume;
	}

	public void OnValueChangeMusicSlider ( Slider _slider ) {
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "SetMusicVolume", _slider.value );
		// The value is held in memory only; it reaches PlayerPrefs when the board is closed.
		ApplicationController.musicVolume = _slider.value;
	}
	public void OnValueChangeSoundSlider ( Slider _slider ) {
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "SetEffectVolume", _slider.value );
		ApplicationController.effectVolume = _slider.value;
	}

	public void OnCloseButton() {
		if ( m_OnButton ) {
			return;
		}

		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );

		m_OnButton = true;

		m_CloseImageObj.transform.DOPunchScale ( 
				new Vector3(0.5f, 0.5f, 0.5f),  // 振動の強さ＆方向
				0.2f,  // 振動が続く秒数
				1,  // 1秒あたりの振動回数
				0f  // ランダムだとバウンドする感じ???
			)
			.OnComplete ( 
				() => {
					// Writes once per close rather than on every slider move, using the values
					// that the slider handlers kept current in ApplicationController.
					PlayerPrefs.SetFloat ( Const.PlayerPrefsKey.MusicVolume, ApplicationController.musicVolume );
					PlayerPrefs.SetFloat ( Const.PlayerPrefsKey.EffectVolume, ApplicationController.effectVolume );
					PlayerPrefs.Save();
					Destroy ( this.gameObject );
				}
			);
	}
}
