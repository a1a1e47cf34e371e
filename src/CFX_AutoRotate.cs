/*
 * Spins its object by rotation degrees per second, in local or world space as space selects.
 */
using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour
{
	
	//Simply rotates the object it's attached to
	public Vector3 rotation;
	public Space space=Space.Self;
	void Update ()
	{
		transform.Rotate (rotation*Time.deltaTime, space);
	}
}
