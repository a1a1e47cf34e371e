/*
 * Drives two buttons on the clear screen and a delayed review request, all sharing the m_OnButton
 * flag. Each OnEnable clears the flag and starts a 4-second coroutine that requests a review only
 * if neither button was tapped by then. Either button sets the flag before its punch animation, so
 * further taps during the animation are ignored. The title button never clears the flag again,
 * while the review button clears it after opening its link, so that button can be tapped again.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// クリア画面のボタン
/// </summary>
public class ClearButtonObj : MonoBehaviour
{
    //初期画面へ遷移画像
    public GameObject m_TitleImageObj;

    //レビュー画像
    public GameObject m_ReviewImageObj;

    //ボタンが押されているか
    private bool m_OnButton;

    /// <summary>
    /// Resetting here re-arms both buttons each time the screen is shown, which matters because the
    /// title path leaves the flag set.
    /// </summary>
    private void OnEnable()
    {
        //ボタンが押されていないこと
        m_OnButton = false;
        
        //レビュー画面表示
        StartCoroutine("CoDispReview");
    }

    /// <summary>
    /// CoDispReview
    /// 　レビュー画面表示待ち
    /// </summary>
    private System.Collections.IEnumerator CoDispReview()
    {
        //4秒待ち
        yield return new WaitForSeconds(4.0f);
        //ボタンが押されていないとき
        if (!m_OnButton)
        {
            //レビュー画面表示
            SingletonMonoBehaviour<ReviewManager>.Instance.RequestReview();
        }
    }

    /// <summary>
    /// OnGoTitleButton
    /// 　タイトルへ遷移するボタン
    /// </summary>
    public void OnGoTitleButton()
    {
        //ボタンが押されているとき
        if (m_OnButton == true)
        {
            //抜ける
            return;
        }

        //ボタンを押された状態にする
        m_OnButton = true;

        //効果音を鳴らす
        var audioMixer = GameObject.FindWithTag("AudioMixerController");
        // The sound plays before the animation, so feedback is immediate even though the action
        // waits for the 0.2-second punch to finish.
        audioMixer.SendMessage("PlaySystemButtonTapSound");

        //タップ時のアニメーション後にタイトル表示
        m_TitleImageObj.transform
                    .DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1)
                    .OnComplete(() =>
                    {
                        //デバッグビルドのとき
                        if (Debug.isDebugBuild)
                        {
                            //UIControllerへメッセージを送る
                            var uiController = GameObject.FindWithTag("UIController");
                            // Debug builds skip the ad and send DispTitle straight away.
                            uiController.SendMessage("DispTitle");
                        }
                        else
                        {
                            var adcontroller = GameObject.FindWithTag("AdController");
                            AdController adController = adcontroller.GetComponent<AdController>();
                            // Other builds show the interstitial first, and CoDispTitle then sends
                            // DispTitle 0.5 seconds later.
                            adController.ShowMovieInterstitialAds();

                            //タイトル表示
                            StartCoroutine("CoDispTitle");
                        }
                    });

    }

    /// <summary>
    /// CoDispTitle
    /// 　タイトル表示
    /// </summary>
    private System.Collections.IEnumerator CoDispTitle()
    {
        //0.5秒待ち
        yield return new WaitForSeconds(0.5f);
        //UIControllerへメッセージを送る
        var uiController = GameObject.FindWithTag("UIController");
        uiController.SendMessage("DispTitle");
    }

    /// <summary>
    /// OnReviewButton
    /// 　レビューするボタン
    /// </summary>
    public void OnReviewButton()
    {
        //ボタンが押されているとき
        if (m_OnButton == true)
        {
            //抜ける
            return;
        }

        //ボタンを押された状態にする
        m_OnButton = true;

        //効果音を鳴らす
        var audioMixer = GameObject.FindWithTag("AudioMixerController");
        // Uses the same press guard and sound as the title button, but here the flag is released
        // in the completion callback after the link opens.
        audioMixer.SendMessage("PlaySystemButtonTapSound");

        //タップ時のアニメーション後にリンクを開く
        m_ReviewImageObj.transform
                    .DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1)
                    .OnComplete(() =>
                    {
                        //URLにアクセス
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.backyard.go");
                        //ボタンを押された状態を解除
                        m_OnButton = false;

                    });

    }
}
