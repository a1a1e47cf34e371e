/*
 * Drawer sliding from HikidashiController, sending PlayOpenShojiSound on both open and close.
 */
using UnityEngine;
using DG.Tweening;

// 障子開閉コントロール
public class ShojiController : HikidashiController
{
    protected override void SoundProc()
    {
        var audioObj = GameObject.FindWithTag("AudioMixerController");
        audioObj.SendMessage("PlayOpenShojiSound");
    }
}
