/*
 * Gives its object a random starting orientation, masked per axis by rotation, then moves it along
 * axis in its own local space, so that tilt sets its path.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	
	//Randomizes particle trajectory and moves
	public bool gravity;
	Vector3 dir;
	public float speed = 30;
	
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;

	void Start ()
	{
		dir = new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f,360f));
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	void Update ()
	{
		transform.Translate (axis * speed * Time.deltaTime, Space.Self);
	}
}
