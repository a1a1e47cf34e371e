/*
 * Holds the game's mixer and one shared AudioSource, plus a clip field per sound effect; other
 * objects reach the private methods by SendMessage to the object tagged AudioMixerController, as
 * the buttons here do with PlaySystemButtonTapSound. The volume methods write exposed mixer
 * parameters, mapping a 0 to 1 slider value linearly onto -80 to 0. Each Play method swaps the
 * clip on the same source and calls Play, so only one effect sounds at a time and a new one cuts
 * off the last.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class AudioMixerController : MonoBehaviour
{
    /// <summary>
    /// Mixer whose exposed parameters masterVol, MusicVolume and EffectVolume are written below;
    /// the names must match those exposed in the mixer asset, or SetFloat returns false and nothing
    /// changes.
    /// </summary>
    [SerializeField]
    private AudioMixer m_MasterMixer;

    /// <summary>
    /// The one source every Play method shares, so assigning a new clip to it replaces whatever it
    /// was playing.
    /// </summary>
    [SerializeField]
    private AudioSource m_AudioSource;

    /// <summary>
    /// Clip fields are assigned in the Inspector, and each one is used by exactly one Play method
    /// below.
    /// </summary>
    [SerializeField]
    private AudioClip m_TapSound;

    [SerializeField]
    private AudioClip m_TapSystemButtonSound;

    [SerializeField]
    private AudioClip m_GetItemSound;

    [SerializeField]
    private AudioClip m_ButtonTapSound;

    [SerializeField]
    private AudioClip m_UnlockKeySound;

    [SerializeField]
    private AudioClip m_LockKeySound;

    [SerializeField]
    private AudioClip m_BookTurnPageSound;

    [SerializeField]
    private AudioClip m_OpenMemoSound;

    [SerializeField]
    private AudioClip m_OpenShikakeSound;

    [SerializeField]
    private AudioClip m_OpenDoorSound;

    [SerializeField]
    private AudioClip m_OpenHikidashiSound;

    [SerializeField]
    private AudioClip m_OpenHirakidoSound;

    [SerializeField]
    private AudioClip m_OpenBoxSound;

    [SerializeField]
    private AudioClip m_OpenShojiSound;

    [SerializeField]
    private AudioClip m_SetPartsSound;

    [SerializeField]
    private AudioClip m_OpenTanaSound;

    [SerializeField]
    private AudioClip m_OpenDengenFutaSound;

    [SerializeField]
    private AudioClip m_CardReaderSound;

    [SerializeField]
    private AudioClip m_ShomeiSwitchSound;

    [SerializeField]
    private AudioClip m_SetHagurumaSound;

    [SerializeField]
    private AudioClip m_NejiSound;

    [SerializeField]
    private AudioClip m_KunaiSound;

    [SerializeField]
    private AudioClip m_SetGachaPartsSound;

    [SerializeField]
    private AudioClip m_LampOnSound;

    [SerializeField]
    private AudioClip m_InsertCoinSound;

    [SerializeField]
    private AudioClip m_GachaGachaSound;

    [SerializeField]
    private AudioClip m_DropCapsuleSound;

    [SerializeField]
    private AudioClip m_SetCoffeeSound;

    [SerializeField]
    private AudioClip m_HagurumaSound;

    [SerializeField]
    private AudioClip m_LeverSound;

    [SerializeField]
    private AudioClip m_HammerTatakuSound;

    [SerializeField]
    private AudioClip m_HammerBellSound;

    [SerializeField]
    private AudioClip m_PutCoinSound;

    /// <summary>
    /// Pins masterVol at -80, the same floor the slider mappings use, and overrides any snapshot
    /// value until UnmuteSoundVolume runs.
    /// </summary>
    private void MuteSoundVolume()
    {
        m_MasterMixer.SetFloat("masterVol", -80f);
    }

    /// <summary>
    /// ClearFloat hands masterVol back to the active snapshot instead of setting a number, so
    /// unmuting restores whatever level that snapshot defines.
    /// </summary>
    private void UnmuteSoundVolume()
    {
        m_MasterMixer.ClearFloat("masterVol");
    }

    /// <summary>
    /// Mathf.Lerp clamps _volume to 0..1, so 0 gives -80, 0.25 gives -60, 0.5 gives -40 and 1 gives
    /// 0, and values above 1 stay at 0.
    /// </summary>
    private void SetMusicVolume(float _volume)
    {
        m_MasterMixer.SetFloat("MusicVolume", Mathf.Lerp(-80, 0, _volume));
    }

    /// <summary>
    /// Uses the same mapping as SetMusicVolume, applied to EffectVolume.
    /// </summary>
    private void SetEffectVolume(float _volume)
    {
        m_MasterMixer.SetFloat("EffectVolume", Mathf.Lerp(-80, 0, _volume));
    }

    /// <summary>
    /// Computes exactly what SetMusicVolume computes and writes the same MusicVolume parameter, so
    /// SendMessage callers get the same result with either name.
    /// </summary>
    private void SetMusicVolumeValue(float _value)
    {
        m_MasterMixer.SetFloat("MusicVolume", Mathf.Lerp(-80, 0, _value));
    }

    /// <summary>
    /// Mirrors SetEffectVolume for EffectVolume.
    /// </summary>
    private void SetEffectVolumeValue(float _value)
    {
        m_MasterMixer.SetFloat("EffectVolume", Mathf.Lerp(-80, 0, _value));
    }

    /// <summary>
    /// The clip must be set before Play, because Play starts the source's current clip from the
    /// beginning and stops any sound already playing on this source.
    /// </summary>
    private void PlayTapSound()
    {
        m_AudioSource.clip = m_TapSound;
        m_AudioSource.Play();
    }

    private void PlaySystemButtonTapSound()
    {
        m_AudioSource.clip = m_TapSystemButtonSound;
        m_AudioSource.Play();
    }

    private void PlayGetItemSound()
    {
        m_AudioSource.clip = m_GetItemSound;
        m_AudioSource.Play();
    }

    private void PlayButtonTapSound()
    {
        m_AudioSource.clip = m_ButtonTapSound;
        m_AudioSource.Play();
    }

    private void PlayUnlockKeySound()
    {
        m_AudioSource.clip = m_UnlockKeySound;
        m_AudioSource.Play();
    }

    private void PlayLockKeySound()
    {
        m_AudioSource.clip = m_LockKeySound;
        m_AudioSource.Play();
    }

    private void PlayBookTurnPageSound()
    {
        m_AudioSource.clip = m_BookTurnPageSound;
        m_AudioSource.Play();
    }

    private void PlayOpenMemoSound()
    {
        m_AudioSource.clip = m_OpenMemoSound;
        m_AudioSource.Play();
    }

    private void PlayOpenShikakeSound()
    {
        m_AudioSource.clip = m_OpenShikakeSound;
        m_AudioSource.Play();
    }

    private void PlayOpenDoorSound()
    {
        m_AudioSource.clip = m_OpenDoorSound;
        m_AudioSource.Play();
    }

    private void PlayOpenHikidashiSound()
    {
        m_AudioSource.clip = m_OpenHikidashiSound;
        m_AudioSource.Play();
    }

    private void PlayOpenHirakidoSound()
    {
        m_AudioSource.clip = m_OpenHirakidoSound;
        m_AudioSource.Play();
    }

    private void PlayOpenBoxSound()
    {
        m_AudioSource.clip = m_OpenBoxSound;
        m_AudioSource.Play();
    }

    private void PlayOpenShojiSound()
    {
        m_AudioSource.clip = m_OpenShojiSound;
        m_AudioSource.Play();
    }

    private void PlaySetPartsSound()
    {
        m_AudioSource.clip = m_SetPartsSound;
        m_AudioSource.Play();
    }

    private void PlayOpenTanaSound()
    {
        m_AudioSource.clip = m_OpenTanaSound;
        m_AudioSource.Play();
    }

    /// <summary>
    /// SendMessage callers must use this exact name, which has no Play prefix.
    /// </summary>
    private void OpenDengenFutaSound()
    {
        m_AudioSource.clip = m_OpenDengenFutaSound;
        m_AudioSource.Play();
    }

    private void PlayCardReaderSound()
    {
        m_AudioSource.clip = m_CardReaderSound;
        m_AudioSource.Play();
    }

    private void PlayShomeiSwitchSound()
    {
        m_AudioSource.clip = m_ShomeiSwitchSound;
        m_AudioSource.Play();
    }

    private void PlaySetHagurumaSound()
    {
        m_AudioSource.clip = m_SetHagurumaSound;
        m_AudioSource.Play();
    }

    private void PlayNejiSound()
    {
        m_AudioSource.clip = m_NejiSound;
        m_AudioSource.Play();
    }

    private void PlayKunaiSound()
    {
        m_AudioSource.clip = m_KunaiSound;
        m_AudioSource.Play();
    }

    private void PlaySetGachaPartsSound()
    {
        m_AudioSource.clip = m_SetGachaPartsSound;
        m_AudioSource.Play();
    }

    private void PlayLampOnSound()
    {
        m_AudioSource.clip = m_LampOnSound;
        m_AudioSource.Play();
    }

    private void PlayInsertCoinSound()
    {
        m_AudioSource.clip = m_InsertCoinSound;
        m_AudioSource.Play();
    }

    private void PlayGachaGachaSound()
    {
        m_AudioSource.clip = m_GachaGachaSound;
        m_AudioSource.Play();
    }

    private void PlayDropCapsuleSound()
    {
        m_AudioSource.clip = m_DropCapsuleSound;
        m_AudioSource.Play();
    }

    private void PlaySetCoffeeSound()
    {
        m_AudioSource.clip = m_SetCoffeeSound;
        m_AudioSource.Play();
    }

    private void PlayHagurumaSound()
    {
        m_AudioSource.clip = m_HagurumaSound;
        m_AudioSource.Play();
    }

    private void PlayLeverSound()
    {
        m_AudioSource.clip = m_LeverSound;
        m_AudioSource.Play();
    }

    private void PlayHammerTatakuSound()
    {
        m_AudioSource.clip = m_HammerTatakuSound;
        m_AudioSource.Play();
    }

    private void PlayHammerBellSound()
    {
        m_AudioSource.clip = m_HammerBellSound;
        m_AudioSource.Play();
    }

    /// <summary>
    /// Like the other Play methods, this one returns at once while the clip plays on m_AudioSource;
    /// a new sound needs a clip field plus a method of this shape.
    /// </summary>
    private void PlayPutCoinSound()
    {
        m_AudioSource.clip = m_PutCoinSound;
        m_AudioSource.Play();
    }
}
