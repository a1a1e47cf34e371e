/*
 * Loops a tap hint on a how-to-play page using one DOTween sequence that is built in Awake and
 * kept paused. On each enable, AnimationInitProc returns the tap image to its start point and
 * hides the select and zoom images, then the sequence restarts. Its callbacks reveal those images
 * in turn, and the final step resets and restarts it, so one pass takes 6 s (1.0 delay + 1.5 + 1.5
 * + 2.0).
 */
using UnityEngine;

using DG.Tweening;

public class HowToPlayPage3 : HowToPlayPage
{

    // Inspector 設定
    public GameObject      m_TapImageObj;              // TapImage object
    public GameObject      m_SelectImageObj;           // SelectImage object
    public GameObject      m_ScaleUpObj;               // ScaleUpSumaho object


    private Sequence sequence;

    void Awake()
    {
        // ============================
        // 最初に再生されるアニメーション
        // ============================
        sequence = DOTween.Sequence();

        // ---------------
        // Index0 は　さわって
        // ---------------
        // TAP が移動終了したら
        sequence.Append(m_TapImageObj.transform.DOLocalMove(new Vector3(-16f, -275f, 0), 1.5f).SetDelay(1.0f).OnComplete(() => {
            // SELECT を表示する
            m_SelectImageObj.SetActive(true);
        }));


        // ------------------------
        // Index1 は　さわってすぐに移動する
        // ------------------------
        // TAP が移動終了したら
        sequence.Append(m_TapImageObj.transform.DOLocalMove(new Vector3(-16f, -275f, 0), 1.5f).OnComplete(() => {
            // スマホを拡大表示開始
            m_ScaleUpObj.SetActive(true);
        }));

        // ---------------
        // Index2 は　戻る
        // ---------------
        // 2.0f秒後にリセットして先頭から繰り返す
        sequence.Append(m_TapImageObj.transform.DOLocalMove(new Vector3(-16f, -275f, 0), 2.0f).OnComplete(() => {
            // アニメーション初期化処理
            AnimationInitProc();
            // The last two moves target the same point as the first, so they only hold the image
            // still before their callbacks fire.
            sequence.Restart();
        }));

        // Kept paused until OnEnable, which Unity calls after Awake, resets the page and restarts
        // it.
        sequence.Pause();

    }


    protected override void OnEnable()
    {
        base.OnEnable();

        AnimationInitProc();
        sequence.Restart();
    }

    // 繰り返すアニメーションを破棄
    private void OnDestroy()
    {
        // Kill stops the looping sequence so its callbacks no longer run after this object is
        // gone.
        sequence.Kill();
    }

    private void AnimationInitProc()
    {
        m_TapImageObj.transform.localPosition = new Vector3(0f, -70f, 0f);
        m_SelectImageObj.SetActive(false);
        m_ScaleUpObj.SetActive(false);
    }

}
