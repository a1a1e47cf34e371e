/*
 * Starts a play session and switches its music. GameStart messages the PanelWall-tagged object,
 * demotes selected or zoomed entries in the shared ApplicationController.itemInfo array to
 * picked-up, saves the array and starts the AudioSource. The spot-sound methods only set
 * m_OnSpotSound and m_Timer, and StopMusic also clears the flag.
 */
using UnityEngine;

/// <summary>
/// ゲームプレイコントローラー
/// </summary>
public class GameplayController : MonoBehaviour
{
    /// <summary>
    /// オーディオソース
    /// </summary>
    [SerializeField]
    AudioSource m_AudioSource;

    /// <summary>
    /// スポットを使用の音を鳴らしているか
    /// </summary>
    bool m_OnSpotSound;

    float m_Timer;

    private void Awake()
    {

    }


    void Update()
    {

    }

    /// <summary>
    /// ゲームスタート
    /// </summary>
    void GameStart()
    {
        //パネル壁へ送信
        var panelWall = GameObject.FindWithTag("PanelWall");
        panelWall.SendMessage("GameStartInitProc");

        //アイテム情報を初期化
        for (int i = 0; i < ApplicationController.itemInfo.Length; i++)
        {
            // Example: states [1, 2, 4, 9] become [1, 1, 1, 9], so no item stays selected or
            // zoomed when play starts.
            if (ApplicationController.itemInfo[i] == Const.ItemInfo.SELECT_ITEM
                || ApplicationController.itemInfo[i] == Const.ItemInfo.ZOOM_ITEM)
            {
                ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
            }
        }
        //アイテム情報を保存
        ApplicationController.SaveItemInfoProc();
            
        //音楽を鳴らす処理
        PlayMusic();
    }

    /// <summary>
    /// 音楽を鳴らす処理
    /// </summary>
    void PlayMusic()
    {
        // Checking isPlaying keeps a repeated call from restarting the track from the beginning.
        if (!m_AudioSource.isPlaying)
        {
            //音楽を鳴らす
            m_AudioSource.Play();
        }
    }

    /// <summary>
    /// 音楽を止める処理
    /// </summary>
    void StopMusic()
    {
        if (m_AudioSource.isPlaying)
        {
            //音楽を止める
            m_AudioSource.Stop();
            // The spot flag is cleared only when music was actually playing.
            m_OnSpotSound = false;
        }
    }

    /// <summary>
    /// スポット音を鳴らしている状態にする
    /// </summary>
    void StartSpotSound()
    {
        m_Timer = 90.0f;
        //スポットを使用の音を鳴らしている状態にする
        m_OnSpotSound = true;
    }

    /// <summary>
    /// スポット音を止めるフラグをtrueにする
    /// </summary>
    void StopSpotSound()
    {
        //スポットを使用の音を止めるフラグをtrueにする
        m_OnSpotSound = false;
    }
}
