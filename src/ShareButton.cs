/*
 * Sets the share button sprite and loads the share image from Resources each time it is enabled. A
 * tap plays the system tap sound and punches the share image. After the punch it builds a share
 * message for the current language: the localized game title, then the store link text, then a
 * hashtag. Japanese gets one extra hashtag. The message, with the share image when one loaded, goes
 * to the device's share sheet (NativeShare).
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShareButton : MonoBehaviour
{
    public GameObject m_ShareImageObj;
    public Image m_ShareButtonImage;
    public Sprite m_AppleShareImage;
    public Sprite m_GoogleShareImage;


    private Texture2D m_ShareImage;
    private bool m_OnButton;

    private void OnEnable()
    {
        m_ShareButtonImage.sprite = m_GoogleShareImage;
        // Resources.Load gives null when no asset is at Share/shareImage, and the as cast gives
        // null for a non-texture, so m_ShareImage can be null.
        m_ShareImage = Resources.Load("Share/shareImage") as Texture2D;
    }

    public void OnShareButton()
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;
        var audioMixerController = GameObject.FindWithTag("AudioMixerController");
        audioMixerController.SendMessage("PlaySystemButtonTapSound");

        m_ShareImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1).OnComplete(() =>
        {
            // Cleared before the message is built, so the button can be tapped again as soon as
            // the punch ends.
            m_OnButton = false;
            PostNativeShare();
        });
    }

    private void PostNativeShare()
    {
        var message = GetShareMessage();
        NativeShare share = new NativeShare().SetText(message);
        if (m_ShareImage != null)
        {
            share.AddFile(m_ShareImage);
        }
        share.Share();
    }

    private string GetShareMessage()
    {
        string message;

        string url;

        string hashTag;
        string room;

        string title = string.Empty;

        url = " iOS[https://apps.example/ios] Android[https://apps.example/android]";

        hashTag = " #example_games";

        room = " #脱出ゲーム";

        // Each listed language gets its own title; any language not listed, English included,
        // falls to the final else.
        if (ApplicationController.language == Const.Language.JAPANESE)
        {
            title = "脱出ゲーム 開店！焼きたてパン屋さん";
        }
        else if (ApplicationController.language == Const.Language.CHINESE_SIMPLIFIED)
        {
            title = "逃脱游戏 新鲜面包店的开幕日";
        }
        else if (ApplicationController.language == Const.Language.CHINESE_TRADITIONAL)
        {
            title = "逃脫遊戲 新鮮麵包店的開幕日";
        }
        else if (ApplicationController.language == Const.Language.KOREAN)
        {
            title = "탈출 게임 신선한 제과점 개장일";
        }
        else if (ApplicationController.language == Const.Language.SPANISH)
        {
            title = "Escape Juego Día de apertura de una panadería fresca";
        }
        else if (ApplicationController.language == Const.Language.GERMAN)
        {
            title = "Flucht Spiel Eröffnungstag einer frischen Bäckerei";
        }
        else if (ApplicationController.language == Const.Language.FRENCH)
        {
            title = "Escape Game Ouverture d'une boulangerie fraîche";
        }
        else if (ApplicationController.language == Const.Language.RUSSIAN)
        {
            title = "Побег игры День открытия свежей пекарни";
        }
        else if (ApplicationController.language == Const.Language.ITALIAN)
        {
            title = "Escape Game Giorno di apertura di una panetteria fresca";
        }
        else if (ApplicationController.language == Const.Language.PORTUGUESE)
        {
            title = "Escape Jogo Dia de abertura de uma padaria fresco";
        }
        else if (ApplicationController.language == Const.Language.ARABIC)
        {
            title = "يوم الافتتاح لخباز طازج";
        }
        else
        {
            title = "Escape Game : Opening day of a fresh baker’s";
        }



        // Every piece after the title starts with a space, so the parts join with single spaces;
        // only Japanese appends the room hashtag.
        if (ApplicationController.language == Const.Language.JAPANESE)
        {
            message = title + url + hashTag + room;
        }
        else
        {
            message = title + url + hashTag;
        }

        return message;
    }
}
