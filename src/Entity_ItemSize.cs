/*
 * A ScriptableObject asset of integer item sizes, normal and zoomed, stored as rows inside named
 * sheets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Entity_ItemSize : ScriptableObject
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
		//-----
		public int sizex=0;
		public int sizey=0;
		//-----
		public int zoomsizex=0;
		public int zoomsizey=0;
	}
}
