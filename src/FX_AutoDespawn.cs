using UnityEngine;
using PathologicalGames;

/// <summary>
/// 一定間隔でパーティクルの生存状態を確認し
/// 終了していればプールに戻す
/// </summary>
public class FX_AutoDespawn : MonoBehaviour
{
    /// <summary>
    /// OnSpawnedを使用し重複呼び出しを使用しない
    /// （重複呼び出しは一部誤動作の可能性を含む）
    /// </summary>
    void OnSpawned()
    {
        //プールから取り出してきてすぐに
        StartCoroutine("CheckIfAlive");

    }

    /// <summary>
    /// 生存状態の確認
    /// </summary>
    System.Collections.IEnumerator CheckIfAlive()
    {
        while (true)
        {
            //指定した時間まで待つ
            yield return new WaitForSeconds(0.5f);

            //生存フラグがfalseの時
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                //プールに帰ります（insを破棄）
                PoolManager.Pools["Effect"].Despawn(transform);

                //ループ処理とメソッド終了
                break;
            }
        }
    }

}
