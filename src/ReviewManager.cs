/*
 * Requests a store review: on iOS it first tries the in-app prompt, and otherwise it opens the
 * app's store page for the running platform.
 */
using UnityEngine;

public class ReviewManager : SingletonMonoBehaviour<ReviewManager>
{
    private bool _canReviewInApp;

    /// <summary>
    /// レビュー時は表示されるゲーム名で変更出来、アプリ個別IDはダッシュボードの管理画面より確認可
    /// </summary>
    [Header("-----各OSのID-----")]
    [SerializeField] private int _iosID = 0;
    [SerializeField] private string _androidID = "com.example.app";

    /// <summary>
    /// アプリ内レビューが可能/不可
    /// </summary>
    public bool CanReviewInApp { get { return _canReviewInApp; } }

    /// <summary>
    /// ReviewManager初期化
    /// </summary>		
    protected override void Init()
    {
        base.Init();
        //アプリ内レビューはiOSのみ
        _canReviewInApp = Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// レビュー申請
    /// </summary>
    public void RequestReview()
    {
        //アプリ内レビューが出せたとき
        if (_canReviewInApp && UnityEngine.iOS.Device.RequestStoreReview())
        {
            // A true result from RequestStoreReview ends here; false falls through to the store
            // page.
            return;
        }
        //出せないときはストアのページを開く
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Reached on iOS when the in-app prompt is refused; the link carries _iosID.
            Application.OpenURL("https://apps.apple.com/app/id" + _iosID + "?action=write-review");
        }
        else
        {
            // Every platform other than the iPhone player, the editor included, opens the Android
            // store page built from _androidID.
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + _androidID);
        }
    }
}
