/*
 * Checks the particle system every half second after each enable and, once it and its children are
 * finished, deactivates or destroys the object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{


	public bool OnlyDeactivate;
	
	void OnEnable ()
	{
		StartCoroutine ("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()
	{
	
		while (true) {
			yield return new WaitForSeconds (0.5f);
			if (!GetComponent<ParticleSystem>().IsAlive (true)) {
				if (OnlyDeactivate) {
					// Deactivating keeps the object, and a later enable restarts the checks
					// through OnEnable.
					gameObject.SetActive (false);
				} else
					GameObject.Destroy (gameObject);
				break;
			}
		}
	}
	
}
