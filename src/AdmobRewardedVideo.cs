/*
 * Loads and shows a Google Mobile Ads rewarded video, and passes its events on to other scene
 * objects, found by tag, through SendMessage. RequestRewardedVideo must run before
 * ShowRewardedVideo or the retry in Update, because it sets rewardBasedVideo, request and
 * adUnitId. A failed load starts a timer that Update counts up, and the ad is loaded again after
 * sixty seconds. A closed video loads a new one at once if none is loaded. The video type saved by
 * ShowRewardedVideo decides which board the reward handler opens.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobRewardedVideo : MonoBehaviour 
{
    /// <summary>
    /// m_OnRetry is set by the failed-load handler and cleared by Update when it reloads;
    /// m_RetryTimer holds the seconds counted since that failure.
    /// </summary>
    private bool m_OnRetry;
    private float m_RetryTimer;

    [SerializeField]
    private string m_Android_RewardedVideo_adUnitId = string.Empty;
    [SerializeField]
    private string m_iOS_RewardedVideo_adUnitId = string.Empty;
    [SerializeField]
    private bool m_OnTest = true;

    private string adUnitId = "unused";
    private string m_TestAdUnitId = "ca-app-pub-3940256099942544/5224354917";
    private string m_TestAdUnitIdiOS = "ca-app-pub-3940256099942544/1712485313";

    private AdRequest request;
    private RewardBasedVideoAd rewardBasedVideo;
    private int m_PlayVideoType;

    void Update()
    {
        if(m_OnRetry)
        {
            m_RetryTimer += Time.deltaTime;
            // Time.deltaTime adds up frame times in seconds, so at 60 fps about 3600 frames pass
            // before the reload. The flag is cleared first so the reload runs once and not on
            // every frame; another failure starts the timer again through the handler.
            if(m_RetryTimer > 60) // retry after a minute
            {
                m_OnRetry = false;
                rewardBasedVideo.LoadAd(request, adUnitId);
            }
        }
    }

    public void RequestRewardedVideo()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // The handlers are attached before LoadAd so that the loaded or failed event of this first
        // load is caught.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        // With m_OnTest on, the test unit ID is used; otherwise the Android ID set in the
        // Inspector is used.
        if(m_OnTest == true)
        {
            this.adUnitId = m_TestAdUnitId;
        }
        else
        {
            this.adUnitId = m_Android_RewardedVideo_adUnitId;
        } 
        // The request is kept in a field so the retry in Update and the closed handler can reuse
        // it.
        this.request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID")
            .Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void ShowRewardedVideo(int _videoType) 
    {
        // The type is stored before Show so that the rewarded handler can later tell which reward
        // was earned.
        m_PlayVideoType = _videoType;
        if(rewardBasedVideo.IsLoaded())
        {
            // The banner is removed while the video plays and shown again in the closed handler.
            gameObject.GetComponent<AdController>().DeleteAdBanner();
            rewardBasedVideo.Show();
        }
        else
        {
            // If no video is ready, the UI shows its error board instead, and nothing is shown or
            // rewarded.
            GameObject.FindWithTag("UIController").SendMessage("DispErrorAdsBoard");
        }
    }


    #region RewardedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("*** Loaded ***");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("*** FailedToLoad ***");
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        // Resetting the timer makes each failure wait a full sixty seconds from this moment.
        m_RetryTimer = 0;
        m_OnRetry = true;
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        // This pauses the game music, and the closed handler starts it again.
        GameObject.FindWithTag("GameController").SendMessage("StopMusic");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        GameObject.FindWithTag("GameController").SendMessage("PlayMusic");
        gameObject.GetComponent<AdController>().DispAdBanner();
        // A new video is loaded only when none is ready, so the next Show call has something to
        // play.
        if(rewardBasedVideo.IsLoaded() == false)
        {
            rewardBasedVideo.LoadAd(request, adUnitId);
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Only the HINT and ANSWER types open a board; any other stored type gives no reward.
        if(m_PlayVideoType == Const.RewardedVideoType.HINT)
        {
            GameObject.FindWithTag("UIController").SendMessage("DispHintBoard");
        }
        else if(m_PlayVideoType == Const.RewardedVideoType.ANSWER)
        {
            GameObject.FindWithTag("UIController").SendMessage("DispAnswerBoard");
        }
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion    
}
