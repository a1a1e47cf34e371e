/*
 * Sets the dark light from the Washitsu switch and spawns EFF_nagareboshi at a fixed position on
 * Start, then returns it to the Effect pool on destroy.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

#pragma warning disable 108,114

public class Screen250 : MonoBehaviour
{
	[SerializeField]	GameObject	m_DarkLightObj;
	private				Transform	m_Eff;

	void Start()
	{
		//Middle/P250/DarkLightObj
		m_DarkLightObj.SetActive(!ApplicationController.m_OnWashitsuSwitch);

		m_Eff = PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["EFF_nagareboshi"], new Vector3(11.6f, 13.6f, 22.6f), Quaternion.identity);

	}
	void OnDestroy()
	{
		PoolManager.Pools["Effect"].Despawn(m_Eff);
	}
}
