/*
 * Turns its object each frame by speed degrees per second around its local axes.
 */
using UnityEngine;

public class CFX2_AutoRotate : MonoBehaviour
{

	public Vector3 speed = new Vector3(0f, 40f, 0f);
	void Update ()
	{
		transform.Rotate (speed*Time.deltaTime);
	}
}
