using System.Collections;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 指定した時間が経過すると
/// 指定した範囲に破棄
/// </summary>
public class FX_TimeDespawn : MonoBehaviour
{
    //破棄までの時間
    public float m_DespawnTime;

    /// <summary>
    /// OnSpawnedを使用し重複呼び出しを使用しない
    /// （重複呼び出しは一部誤動作の可能性を含む）
    /// </summary>
    void OnSpawned()
    {
        StartCoroutine ("DelayDespawn");
    }

    /// <summary>
    /// コルーチンメソッドを定義
    /// </summary>
    IEnumerator DelayDespawn()
    {
        //指定した時間まで待つ
        yield return new WaitForSeconds (m_DespawnTime);

        //プールに帰ります（insを破棄）
        PoolManager.Pools["Effect"].Despawn(transform);
    }
}
