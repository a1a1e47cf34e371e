/*
 * Destroys its object in the first frame in which it has no child transforms left.
 */
using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{

	void Update ()
	{
		if (transform.childCount == 0)
			GameObject.Destroy (gameObject);
	}
}
