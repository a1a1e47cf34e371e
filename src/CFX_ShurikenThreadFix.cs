/*
 * On every enable, stops and clears all child particle systems, then restarts the cached set one
 * frame later.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
	private ParticleSystem[] systems;

	void OnEnable(){

		systems = GetComponentsInChildren<ParticleSystem>();
		foreach(var ps in systems){

			ps.Stop(true);
			ps.Clear(true);
		}
		StartCoroutine("WaitFrame");

	}

	IEnumerator WaitFrame (){
		yield return null;
		foreach(var ps in systems)			
			ps.Play(true);
	}
}
