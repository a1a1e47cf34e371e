/*
 * Runs a looping tap hint with five DOTween steps: tap, zoom in, move to a second item, move back
 * to the start point, then hold. AnimationInitProc restores the start state on every enable and at
 * the end of each pass. It hides both select images and the zoomed view, and swaps the plain item
 * image back in for the joined one. One pass lasts 10 s: 2.5 + 1.0 + 2.0 + 2.5 + 2.0.
 */
using UnityEngine;

using DG.Tweening;

public class HowToPlayPage4 : HowToPlayPage
{

    // Inspector 設定
    public GameObject      m_TapImageObj;              // TapImage object
    public GameObject      m_SelectImage1Obj;          // SelectImage1 object
    public GameObject      m_SelectImage2Obj;          // SelectImage2 object
    public GameObject      m_ScaleUpObj;               // ScaleUpSumaho object
    public GameObject      m_ScaleUpItemImageObj;      // ScaleUpItemImageObj object
    public GameObject      m_ScaleUpJoinItemImageObj;  // ScaleUpJoinItemImageObj object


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
        sequence.Append(m_TapImageObj.transform.DOLocalMove(new Vector3(-90f, -275f, 0), 1.5f).SetDelay(1.0f).OnComplete(() => {
            // SELECT1 を表示する
            m_SelectImage1Obj.SetActive(true);
        }));


        // ------------------------
        // Index1 は　さわってすぐに移動する
        // ------------------------
        // TAP が移動終了したら
        sequence.Append(m_TapImageObj.transform.DOLocalMove(new Vector3(-90f, -275f, 0), 1.0f).OnComplete(() => {
            // スマホを拡大表示開始
            m_ScaleUpObj.SetActive(true);
        }));

        // ------------------
        // Index2 は　アイテムを
        // ------------------
        // TAP が移動終了したら
        sequence.Append(m_TapImageObj.transform.DOLocalMoveX(-26f, 1.5f).SetDelay(0.5f).OnComplete(() => {
            // SELECT2 を表示する
            m_SelectImage2Obj.SetActive(true);
        }));


        // ------------------
        // Index3 味見を入れる
        // ------------------
        // 1.0秒後にTAP が移動終了したら
        sequence.Append(m_TapImageObj.transform.DOLocalMove(new Vector3(0f, -90f, 0), 1.5f).SetDelay(1.0f).OnComplete(() => {
            // 差し替えを開始
            m_ScaleUpItemImageObj.SetActive(false);
            // The joined-item image replaces the plain item image at the end of this step, and
            // AnimationInitProc reverses the swap for the next pass.
            m_ScaleUpJoinItemImageObj.SetActive(true);
        }));

        // ---------------
        // Index4 は　戻る
        // ---------------
        // 2.0f秒後にリセットして先頭から繰り返す
        sequence.Append(m_TapImageObj.transform.DOLocalMove(new Vector3(0f, -90f, 0), 2.0f).OnComplete(() => {
            // The target equals the previous step's end point, so this step is a 2 s hold before
            // the reset and restart.
            AnimationInitProc();
            sequence.Restart();
        }));

        // Paused at once, so it only plays after OnEnable has reset the page.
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
        sequence.Kill();
    }

    private void AnimationInitProc()
    {
        // Must undo every SetActive done in the callbacks, or an image revealed in one pass would
        // stay visible into the next.
        m_TapImageObj.transform.localPosition = new Vector3(0f, -90f, 0f);
        m_SelectImage1Obj.SetActive(false);
        m_SelectImage2Obj.SetActive(false);
        m_ScaleUpObj.SetActive(false);
        m_ScaleUpItemImageObj.SetActive(true);
        m_ScaleUpJoinItemImageObj.SetActive(false);
    }

}
