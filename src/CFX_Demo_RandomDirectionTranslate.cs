/*
 * Moves its object each frame along a direction chosen once in Start, plus optional gravity drift.
 */
using UnityEngine;
public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	
	//Randomizes particle trajectory and moves them during the lifetime
	public bool gravity;
	Vector3 dir;
	public float speed = 30;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	void Start ()
	{
		dir = new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f,360f)).normalized;
		// A zero component in axis removes that direction entirely; baseDir is added afterwards,
		// so it is never masked.
		dir.Scale(axis);
		dir += baseDir;
	}
	
	void Update ()
	{
		transform.Translate (dir*speed*Time.deltaTime);
		
		if (gravity)
		{
			transform.Translate (Physics.gravity*Time.deltaTime);
		}
	}
}
