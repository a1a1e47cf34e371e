/*
 * Drives a second robot's Animator through timed coroutines in two chains. In the first, MameMorau
 * hands off to Robo1's MameMochiageru, which later calls Modoru here. In the second, ConveyorBelt
 * calls MameHiku at its first stop and MameHiku2kaime at later stops. Each coroutine waits, fires
 * triggers and spawns a pooled effect at a fixed world position.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ドリンクエリア、シロップ入れ係のロボットの操作
/// </summary>
public class Robo2 : MonoBehaviour
{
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

    #region 泡立て器を持ちあげる
    /// <summary>
    /// 泡立て器持ち上げる
    /// </summary>
    private void MameMorau()
    {
        StartCoroutine(CoMameMorau());
    }

    /// <summary>
    /// コルーチン：泡立て器持ち上げる
    /// </summary>
    /// <returns>1.2秒待機</returns>
    private IEnumerator CoMameMorau()
    {
        // This takes about 2.4 s: 1.2 s before mameMorau, then 1.2 s more before Robo1 is told to
        // continue.
        yield return new WaitForSeconds(1.2f);
        m_Anim.SetTrigger("mameMorau");

        yield return new WaitForSeconds(1.2f);
        GameObject.FindWithTag("Robo1").SendMessage("MameMochiageru");
    }

    /// <summary>
    /// 泡立て器持ち上げ終わり
    /// </summary>
    private void Modoru()
    {
        m_Anim.SetTrigger("modoru");
    }
    #endregion

    #region シロップ入れ、追加で作る
    /// <summary>
    /// シロップ入れる
    /// </summary>
    private void MameHiku()
    {
        StartCoroutine(CoMameHiku());
    }

    /// <summary>
    /// コルーチン：シロップを入れる
    /// </summary>
    /// <returns>0.5～1.3秒待機</returns>
    private IEnumerator CoMameHiku()
    {
        yield return new WaitForSeconds(1.2f);
        m_Anim.SetTrigger("mameHiku");
        // The effect spawns 0.5 s after the trigger, and the whole pass lasts 3.0 s from the call.
        yield return new WaitForSeconds(0.5f);
        Transform effPrefab = PathologicalGames.PoolManager.Pools["Effect"].prefabs["EFF_mameHiku"];
        PathologicalGames.PoolManager.Pools["Effect"].Spawn(effPrefab, new Vector3(-3.69f, 1.095f, -9.226f), Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f)));

        yield return new WaitForSeconds(1.3f);
        m_Anim.SetTrigger("stop");
        // Only this first pass notifies PanelWall, with 907; MameHiku2kaime plays the same
        // animation and effect without it.
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 907);
    }

    /// <summary>
    /// 追加でもう一回泡立てる
    /// </summary>
    private void MameHiku2kaime()
    {
        StartCoroutine(CoMameHiku2kaime());
    }

    /// <summary>
    /// コルーチン：シロップを入れる、追加で3個目作る
    /// </summary>
    /// <returns>0.5～1.3秒待機</returns>
    private IEnumerator CoMameHiku2kaime()
    {
        // This pass starts after 0.5 s instead of 1.2 s, so it runs 2.3 s, well inside the 7.5 s
        // between ConveyorBelt stops.
        yield return new WaitForSeconds(0.5f);
        m_Anim.SetTrigger("mameHiku");
        yield return new WaitForSeconds(0.5f);
        Transform effPrefab = PathologicalGames.PoolManager.Pools["Effect"].prefabs["EFF_mameHiku"];
        PathologicalGames.PoolManager.Pools["Effect"].Spawn(effPrefab, new Vector3(-3.69f, 1.095f, -9.226f), Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f)));

        yield return new WaitForSeconds(1.3f);
        m_Anim.SetTrigger("stop");
    }

    #endregion
}
