/*
 * Plays one robot's Animator triggers and moves a held object between scene parents, as part of a
 * hand-off chain with the robot tagged Robo2. Start caches the Animator. GetMame reparents
 * m_CoffeeMameObj to the left hand and calls OnScreenButton on PanelWall with 906. MameMochiageru,
 * which Robo2 calls, runs a timed coroutine of triggers and a pooled effect, then sends Modoru
 * back to Robo2.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ドリンクエリア、泡立て係のロボットの操作
/// </summary>
public class Robo1 : MonoBehaviour
{
    /// <summary>
    /// 泡立て器
    /// </summary>
    [SerializeField]
    private GameObject m_CoffeeMameObj;

    /// <summary>
    /// 泡立て用のロボット左手
    /// </summary>
    [SerializeField]
    private GameObject m_Robo1HandLObj;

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
    /// メイン画面に戻ってきたときにやらせたいこと
    /// </summary>
    private void SetInitRobo()
    {
        // maeStop fires only when eventInfo[30] is set; otherwise the Animator is left as it is.
        if (ApplicationController.eventInfo[30] == true)
        {
            m_Anim.SetTrigger("maeStop");
        }
    }

    #region 泡立て器摘む
    /// <summary>
    /// 泡立て器摘む
    /// </summary>
    private void MameToru()
    {
        m_Anim.SetTrigger("mameToru");
    }

    /// <summary>
    /// 泡立て器を摘んだ瞬間にやる
    /// </summary>
    private void GetMame()
    {
        SetParentMame();
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 906);
    }

    /// <summary>
    /// 親を泡立て用のロボットの左手にする
    /// </summary>
    private void SetParentMame()
    {
        // Assigning Transform.parent keeps the world pose, so the next three lines are what
        // actually place the object; their values are relative to the hand.
        m_CoffeeMameObj.transform.parent = m_Robo1HandLObj.transform;
        m_CoffeeMameObj.transform.localPosition = new Vector3(0.0009f, -0.0003f, 0);
        m_CoffeeMameObj.transform.localRotation = Quaternion.Euler(new Vector3(8.083f, 90.724f, -79.96f));
        m_CoffeeMameObj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }
    #endregion

    #region コーヒー泡立て
    /// <summary>
    /// 泡立て開始
    /// </summary>
    private void MameMochiageru()
    {
        StartCoroutine(CoMameMochiageru());
    }

    /// <summary>
    /// コルーチン：泡立て開始
    /// </summary>
    /// <returns>0.4～1.2秒待機</returns>
    private IEnumerator CoMameMochiageru()
    {
        // The whole run takes about 3.4 s: trigger, 1.2 s, trigger, 0.4 s, effect, 0.8 s, trigger,
        // 1.0 s, then the message to Robo2.
        m_Anim.SetTrigger("mameMochiageru");

        yield return new WaitForSeconds(1.2f);
        m_Anim.SetTrigger("mameIreru");

        yield return new WaitForSeconds(0.4f);
        // The prefab is looked up by name in the Effect pool on each call and spawned at a fixed
        // world position, not one relative to this robot.
        Transform effPrefab = PathologicalGames.PoolManager.Pools["Effect"].prefabs["EFF_mameIreru"];
        PathologicalGames.PoolManager.Pools["Effect"].Spawn(effPrefab, new Vector3(-3.526f, 1.322f, -9.573f), Quaternion.Euler(new Vector3(-90.0f, -30.0f, 0.0f)));

        yield return new WaitForSeconds(0.8f);
        m_Anim.SetTrigger("mameIreowaru");

        yield return new WaitForSeconds(1.0f);

        GameObject.FindWithTag("Robo2").SendMessage("Modoru");
    }

    #endregion

}
