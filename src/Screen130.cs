/*
 * Keeps the EFF_tea_steam effect in step with event 35: it is spawned at Start if the flag is set,
 * toggled by the coffee button, and despawned on destroy.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen130 : MonoBehaviour
{
	private	Transform	effObj;
	private bool		m_OnSteam;

	void Start()
	{
		m_OnSteam = false;

		if(ApplicationController.eventInfo[35]) {
			DispCoffeeSteam();
		}
	}

	public void OnCoffeeButton()
	{
		if(ApplicationController.eventInfo[38])	return;

		// SendMessage runs SetCoffee2 before it returns, so the flag 35 check below sees its
		// result; the m_OnSteam guards stop a second spawn or an empty despawn.
		GameObject.FindWithTag("RoomController").SendMessage("SetCoffee2", 35);

		if(ApplicationController.eventInfo[35]) {
			DispCoffeeSteam();
		}
		else {
			DeleteCoffeeSteam();
		}
	}

	private void DispCoffeeSteam()
	{
		if(m_OnSteam) return;

		m_OnSteam = true;

		effObj = PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["EFF_tea_steam"], new Vector3(-9.46259f, 1.15704f, -2.86426f), Quaternion.Euler(new Vector3(-90, 0, 0)));
	}

	private void DeleteCoffeeSteam()
	{
		if(!m_OnSteam)	return;

		m_OnSteam = false;

		PoolManager.Pools["Effect"].Despawn(effObj);
	}

	void OnDestroy()
	{
		DeleteCoffeeSteam();
	}
}
