/*
 * On start, sets the canvas scaler to match width (0) when GetAspect.CheckAspect919 reports true;
 * otherwise the scaler is left as set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetCanvasScale : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GetAspect _aspect = new GetAspect ();

		//9:19アスペクト比の場合
		if (_aspect.CheckAspect919 ()) 
		{
			gameObject.GetComponent<CanvasScaler> ().matchWidthOrHeight = 0;
		}
	}
}
