/*
 * Plays a pouring animation with a pooled effect for the robot tagged Robo3. ConveyorBelt calls
 * Sosogu at this robot's first stop and Sosogu2kaime at its later stops. Both coroutines use the
 * same timing of 0.5 s, 1.0 s and 1.0 s, 2.5 s in all.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ドリンクエリア、牛乳係のロボットの操作
/// </summary>
public class Robo3 : MonoBehaviour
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

    #region 牛乳を注ぐアニメーション
    /// <summary>
    /// 牛乳を注ぐ
    /// </summary>
    private void Sosogu()
    {
        StartCoroutine(CoSosogu());
    }

    /// <summary>
    /// コルーチン：牛乳を注ぐ
    /// </summary>
    /// <returns>0.5～1秒</returns>
    private IEnumerator CoSosogu()
    {
        yield return new WaitForSeconds(0.5f);
        m_Anim.SetTrigger("sosogu");

        // The effect spawns 1.0 s after the sosogu trigger, and sosoguOwari fires 1.0 s after
        // that.
        yield return new WaitForSeconds(1.0f);
        Transform effPrefab = PathologicalGames.PoolManager.Pools["Effect"].prefabs["EFF_oyu_sosogu"];
        PathologicalGames.PoolManager.Pools["Effect"].Spawn(effPrefab, new Vector3(-3.7057f, 1.037f, -8.498f), Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f)));

        yield return new WaitForSeconds(1.0f);
        m_Anim.SetTrigger("sosoguOwari");
        // Only the first pour notifies PanelWall, with 908.
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 908);
    }

    /// <summary>
    /// 牛乳を注ぐ、追加で3個目を作る
    /// </summary>
    private void Sosogu2kaime()
    {
        StartCoroutine(CoSosogu2kaime());
    }

    /// <summary>
    /// コルーチン：牛乳を注ぐ、追加で3個目を作る
    /// </summary>
    /// <returns>0.5～1秒</returns>
    private IEnumerator CoSosogu2kaime()
    {
        yield return new WaitForSeconds(0.5f);
        m_Anim.SetTrigger("sosogu");

        yield return new WaitForSeconds(1.0f);
        Transform effPrefab = PathologicalGames.PoolManager.Pools["Effect"].prefabs["EFF_oyu_sosogu"];
        // The effect prefab and world position are the same as in the first pour, so every pass
        // shows the effect at the same spot.
        PathologicalGames.PoolManager.Pools["Effect"].Spawn(effPrefab, new Vector3(-3.7057f, 1.037f, -8.498f), Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f)));

        yield return new WaitForSeconds(1.0f);
        m_Anim.SetTrigger("sosoguOwari");
    }
    #endregion
}
