/*
 * Shows two steam effects from the "Effect" pool at fixed world positions, rotated -90 degrees on
 * X, for as long as this screen exists. Both are returned to the pool when the screen is
 * destroyed.
 */
using UnityEngine;
using PathologicalGames;

public class Screen451 : MonoBehaviour
{
	private Transform eff1Obj;
	private Transform eff2Obj;
    //=========================================================
    // 初期化処理
    //=========================================================
	private void Start()
	{
		eff1Obj = PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["EFF_tea_steam"], new Vector3(2.57555f, 0.725f, -2.72286f), Quaternion.Euler(new Vector3(-90f, 0f, 0f)));
		eff2Obj = PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["EFF_tea_steam"], new Vector3(2.207f, 0.7299f, -2.567f), Quaternion.Euler(new Vector3(-90f, 0f, 0f)));
	}
	//=========================================================
	// 破棄処理
	//=========================================================
	private void OnDestroy()
	{
		// Both handles are set in Start, so each spawn there is matched by exactly one despawn
		// here.
		PoolManager.Pools["Effect"].Despawn(eff1Obj);
		PoolManager.Pools["Effect"].Despawn(eff2Obj);
	}
}
