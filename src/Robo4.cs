/*
 * Moves dripper and cup objects through a pick, place and stow cycle for the robot tagged Robo4,
 * using two counters to choose which of four drippers and four cups is handled. DriperToru, which
 * ConveyorBelt calls, starts the animation. GetDriper, PutDriper, GetCoffee, CoffeeMochiageta and
 * PutCoffee each reparent the current object and fire the next trigger. m_DriperIndex advances
 * only when the plate tween finishes and m_CupIndex only in PutCoffee, so the order of calls
 * decides which object moves.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ドリンクエリア、ドリップ担当のロボット
/// </summary>
public class Robo4 : MonoBehaviour
{
    /// <summary>
    /// ドリッパーを4台持っている
    /// </summary>
    [SerializeField]
    private GameObject[] m_CoffeeDripperObj = new GameObject[4];

    /// <summary>
    /// 作りあげたコーヒーを4つ持っている
    /// </summary>
    [SerializeField]
    private GameObject[] m_CoffeeCupObj = new GameObject[4];

    /// <summary>
    /// ロボの左手
    /// </summary>
    [SerializeField]
    private GameObject m_Robo4HandLObj;

    /// <summary>
    /// ロボの腕のしたにあるプレート
    /// </summary>
    [SerializeField]
    private GameObject m_DriperPlateObj;

    /// <summary>
    /// スライドテーブル
    /// </summary>
    [SerializeField]
    private GameObject m_SlideTableObj;

    /// <summary>
    /// エフェクト：湯気
    /// </summary>
    [SerializeField]
    private GameObject m_EFF_teaSteamPrefab;

    /// <summary>
    /// ドリッパーを数える
    /// </summary>
    private int m_DriperIndex;

    /// <summary>
    /// カップを数える
    /// </summary>
    private int m_CupIndex;

    /// <summary>
    /// アニメーションコントローラー
    /// </summary>
    private Animator m_Anim;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        m_Anim = gameObject.transform.GetComponent<Animator>();
    }

    /// <summary>
    /// Rewinds both counters to the first dripper and cup; it doesn't move any object back to its
    /// starting parent.
    /// </summary>
    private void SetInitRobo()
    {
        m_DriperIndex = 0;
        m_CupIndex = 0;
    }

    /// <summary>
    /// 最初の地点でドリップセット開始
    /// </summary>
    private void DriperToru()
    {
        // This only starts the animation; the objects move when GetDriper and the later steps run.
        m_Anim.SetTrigger("driperToru");
    }

    /// <summary>
    /// ドリッパーをつまんだ時にする
    /// </summary>
    private void GetDriper()
    {
        // The steps run in order: reparent, start the delayed steam, then fire driperOku. The
        // steam coroutine reads m_CupIndex only after 0.5 s, so the steam goes onto whichever cup
        // is current at that moment.
        SetParentDripper();
        StartCoroutine(CoSetCoffeeSteam());
        m_Anim.SetTrigger("driperOku");
    }

    /// <summary>
    /// 親にドリッパー
    /// </summary>
    private void SetParentDripper()
    {
        // m_DriperIndex must be 0 to 3 here; four picks use up all four drippers.
        m_CoffeeDripperObj[m_DriperIndex].transform.parent = m_Robo4HandLObj.transform;
        m_CoffeeDripperObj[m_DriperIndex].transform.localPosition = new Vector3(-0.00067f, -0.00007f, -0.00086f);
        m_CoffeeDripperObj[m_DriperIndex].transform.localRotation = Quaternion.Euler(new Vector3(-10.781f, -95.354f, -65.963f));
        m_CoffeeDripperObj[m_DriperIndex].transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }

    /// <summary>
    /// 湯気エフェクト
    /// </summary>
    /// <returns></returns>
    private IEnumerator CoSetCoffeeSteam()
    {
        yield return new WaitForSeconds(0.5f);
        // Each call instantiates a new steam object rather than taking one from the pool.
        // Parenting it to the cup makes it travel with the cup when the cup is later moved.
        GameObject obj = Instantiate(m_EFF_teaSteamPrefab) as GameObject;
        obj.transform.parent = m_CoffeeCupObj[m_CupIndex].transform;
        obj.transform.localPosition = new Vector3(0, -0.01f, 0);
        obj.transform.localRotation = Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f));
    }

    /// <summary>
    /// ドリッパーを泡立ての時に使う銀色ボードの下に置く
    /// </summary>
    private void PutDriper()
    {
        // Reparenting to the plate first lets the plate tween carry the dripper down with it.
        SetParentDripperPlate();
        StartCoroutine(PutAwayDriper());
        m_Anim.SetTrigger("driperModoru");
    }

    /// <summary>
    /// 親にドリッパーを置く銀色のボード
    /// </summary>
    private void SetParentDripperPlate()
    {
        m_CoffeeDripperObj[m_DriperIndex].transform.parent = m_DriperPlateObj.transform;
        m_CoffeeDripperObj[m_DriperIndex].transform.localPosition = new Vector3(-0.0027f, 0.00077f, -0.006f);
        m_CoffeeDripperObj[m_DriperIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.11f, 75.16901f, 0.0f));
        m_CoffeeDripperObj[m_DriperIndex].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// ドリッパーを収納する動き
    /// </summary>
    /// <returns></returns>
    private IEnumerator PutAwayDriper()
    {
        // The timing is a 0.5 s wait, the plate down to Y 0.635 over 0.3 s, the dripper hidden, a
        // 0.5 s pause, then back up to 0.9465 over 0.3 s. The index advances about 1.6 s after
        // PutDriper.
        yield return new WaitForSeconds(0.5f);
        DOTween.Sequence()
            .Append(m_DriperPlateObj.transform.DOLocalMoveY(0.635f, 0.3f).OnComplete(() =>
            {
                m_CoffeeDripperObj[m_DriperIndex].SetActive(false);
            }))
            .Append(m_DriperPlateObj.transform.DOLocalMoveY(0.9465f, 0.3f).SetDelay(0.5f).OnComplete(() =>
            {
                // The increment happens in the last OnComplete, so a GetDriper that arrives before
                // the plate returns still uses the dripper just stowed.
                m_DriperIndex ++;
            }));
    }

    /// <summary>
    /// 作ったコーヒーを持ち上げる処理
    /// </summary>
    private void GetCoffee()
    {
        // Reparenting before the trigger means the cup is already in the hand when
        // coffeeMochiageru plays.
        SetParentCoffee();
        m_Anim.SetTrigger("coffeeMochiageru");
    }

    /// <summary>
    /// 作ったコーヒーを持ち上げるとき：親はロボットの左手にする
    /// </summary>
    private void SetParentCoffee()
    {
        // This uses the same hand and 0.01 scale as the dripper pick, with its own local offset
        // and rotation.
        m_CoffeeCupObj[m_CupIndex].transform.parent = m_Robo4HandLObj.transform;
        m_CoffeeCupObj[m_CupIndex].transform.localPosition = new Vector3(-0.0005f, 0.00047f, -0.00024f);
        m_CoffeeCupObj[m_CupIndex].transform.localRotation = Quaternion.Euler(new Vector3(-15.006f, -94.623f, -82.929f));
        m_CoffeeCupObj[m_CupIndex].transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }

    /// <summary>
    /// 作ったコーヒーを持ち上げた後　動き
    /// </summary>
    private void CoffeeMochiageta()
    {
        // Picks one of four place animations by cup: index 0 gives coffeeOku1, 1 gives coffeeOku2,
        // 2 gives coffeeOku3, and any other value gives coffeeOku4.
        switch(m_CupIndex)
        {
            case 0:
                m_Anim.SetTrigger("coffeeOku1");
                break;
            case 1:
                m_Anim.SetTrigger("coffeeOku2");
                break;
            case 2:
                m_Anim.SetTrigger("coffeeOku3");
                break;
            default:
                m_Anim.SetTrigger("coffeeOku4");
                break;
        }
    }

    /// <summary>
    /// 作ったコーヒーを置く
    /// </summary>
    private void PutCoffee()
    {
        // Each case parents the cup to the slide table at its own slot at scale 1. Local Z goes
        // from about 0.288 down to -0.285, so the cups fill the table in one direction.
        switch (m_CupIndex)
        {
            case 0:
                m_CoffeeCupObj[m_CupIndex].transform.parent = m_SlideTableObj.transform;
                m_CoffeeCupObj[m_CupIndex].transform.localPosition = new Vector3(0.00077f, 0.05576f, 0.288451f);
                m_CoffeeCupObj[m_CupIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.011f, 31.57f, 0.0f));
                m_CoffeeCupObj[m_CupIndex].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                m_Anim.SetTrigger("coffeeModoru1");
                // Advancing here, after the cup is set down, means the next GetCoffee and steam
                // effect use the next cup.
                m_CupIndex++;
                break;
            case 1:
                m_CoffeeCupObj[m_CupIndex].transform.parent = m_SlideTableObj.transform;
                m_CoffeeCupObj[m_CupIndex].transform.localPosition = new Vector3(-0.00048f, 0.05576f, 0.09379f);
                m_CoffeeCupObj[m_CupIndex].transform.localRotation = Quaternion.Euler(new Vector3(-0.007f, 11.106f, 0.0f));
                m_CoffeeCupObj[m_CupIndex].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                m_Anim.SetTrigger("coffeeModoru2");
                m_CupIndex++;
                break;
            case 2:
                m_CoffeeCupObj[m_CupIndex].transform.parent = m_SlideTableObj.transform;
                m_CoffeeCupObj[m_CupIndex].transform.localPosition = new Vector3(-0.00129f, 0.05576f, -0.08964f);
                m_CoffeeCupObj[m_CupIndex].transform.localRotation = Quaternion.Euler(new Vector3(-0.007f, 11.121f, 0.0f));
                m_CoffeeCupObj[m_CupIndex].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                m_Anim.SetTrigger("coffeeModoru3");
                m_CupIndex++;
                break;
            // This last case doesn't increment, so m_CupIndex stays at 3 and any further PutCoffee
            // reuses this slot and cup.
            default:
                m_CoffeeCupObj[m_CupIndex].transform.parent = m_SlideTableObj.transform;
                m_CoffeeCupObj[m_CupIndex].transform.localPosition = new Vector3(-0.0016f, 0.05576f, -0.28457f);
                m_CoffeeCupObj[m_CupIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.011f, -31.552f, 0.0f));
                m_CoffeeCupObj[m_CupIndex].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                m_Anim.SetTrigger("coffeeModoru4");
                break;
        }
    }

    /// <summary>
    /// 最初の地点に戻ったらTriggerをリセット
    /// </summary>
    private void ResetTrigger()
    {
        // Clears a pending driperToru, so a trigger set while the robot was busy doesn't play
        // again once it is back at its start.
        m_Anim.ResetTrigger("driperToru");
    }
}
