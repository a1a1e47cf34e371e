/*
 * A ScriptableObject asset of camera setups grouped into named sheets. Each row pairs a screen
 * number with a position, a per-axis rotation and three field-of-view values, all defaulting to
 * zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Entity_CameraPos : ScriptableObject
{
	public List<Sheet> sheets = new List<Sheet>(); //シートデータ、ScriptableObject標準のListを使用する.

	[Serializable] //シリアライズ化
	public class Sheet
	{
		public string name = string.Empty; //エクセルから取得したリストを格納するクラス
		public List<Param> list = new List<Param>();
	}

	[Serializable]
	public class Param
	{
		public int screen=0;
		public float posx=0;  //位置
		public float posy=0;
		public float posz=0;
		//-----
		public float rotatex=0;  //回転
		public float rotatey=0;
		public float rotatez=0;
		//-----
		public float fov=0;  //ズーム値
		public float fov919=0;
		public float fov12=0;
	}
}
