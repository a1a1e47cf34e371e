/*
 * Keeps a pooled steam effect in step with event flag 37. The steam is shown on entry if the flag
 * is set and is matched to the flag again after each coffee button press. A press first asks the
 * room controller to update the coffee state and only then reads the flag, so the steam follows
 * whatever value that handler leaves. OnDestroy returns any spawned effect to the pool.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class Screen503 : MonoBehaviour
{
	private Transform effObj;

	private bool m_OnSteam;

    //=========================================================
    // 初期化処理
    //=========================================================
	private void Start()
	{
		m_OnSteam = false;

		if (ApplicationController.eventInfo[37] == true)
			DispCoffeeSteam();
	}
    //=========================================================
    // コーヒーボタン
    //=========================================================
    public void OnCoffeeButton()
    {
        // Once flag 38 is set, the coffee button does nothing.
        if (ApplicationController.eventInfo[38] == true)
            return;

        // SendMessage runs the receiver immediately, so the flag check below sees its result.
        GameObject.FindWithTag("RoomController").SendMessage("SetCoffee4", 37);

        if (ApplicationController.eventInfo[37] == true)
            DispCoffeeSteam();
        else
            DeleteCoffeeSteam();
    }
	//=========================================================
	// コーヒーの湯気を表示
	//=========================================================
	private void DispCoffeeSteam()
	{
		if (m_OnSteam == true)
			return;

		m_OnSteam = true;

		effObj = PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["EFF_tea_steam"], new Vector3(-0.69233f, 1.29582f, -3.53447f), Quaternion.Euler(new Vector3(-90f, 0f, 0f)));
	}
	//=========================================================
	// コーヒーの湯気を削除
	//=========================================================
	private void DeleteCoffeeSteam()
	{
		if (m_OnSteam == false)
			return;

		m_OnSteam = false;

		PoolManager.Pools["Effect"].Despawn(effObj);
	}
	//=========================================================
	// 終了処理
	//=========================================================
	private void OnDestroy()
	{
		DeleteCoffeeSteam();
	}
}
