/*
 * Keeps the EFF_tea_steam effect at its fixed position in step with event 34: it is spawned at
 * Start if the flag is set, toggled by the coffee button, and despawned on destroy.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen255 : MonoBehaviour
{
	private	Transform	effObj;
	private bool		m_OnSteam;

	void Start()
	{
		m_OnSteam = false;

		if(ApplicationController.eventInfo[34]) {
			DispCoffeeSteam();
		}
	}

	public void OnCoffeeButton()
	{
		// Once event 38 is set the button does nothing.
		if(ApplicationController.eventInfo[38])	return;

		// SendMessage runs SetCoffee1 before it returns, so the flag 34 check below sees its
		// result.
		GameObject.FindWithTag("RoomController").SendMessage("SetCoffee1", 34);

		if(ApplicationController.eventInfo[34]) {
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

		effObj = PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["EFF_tea_steam"], new Vector3(-6.834f, 0.49736f, 3.48178f), Quaternion.Euler(new Vector3(-90, 0, 0)));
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
