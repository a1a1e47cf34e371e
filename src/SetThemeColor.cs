/*
 * On start, tints this object's Image with Const.ThemeColor.COLOR.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetThemeColor : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		Image _image = gameObject.GetComponent<Image> ();
		_image.color = Const.ThemeColor.COLOR;
	}
}
