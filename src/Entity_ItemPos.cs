/*
 * A ScriptableObject asset of item placements grouped into named sheets. Each row gives a
 * position, a rotation, a normal scale, a separate scale used when zoomed, and a name.
 */
using System; //シリアライズのために入れる
using System.Collections.Generic; //リストの構造を使うために入れる
using UnityEngine;

public class Entity_ItemPos : ScriptableObject
{
	public List<Sheet> sheets = new List<Sheet>(); //シートデータを格納、ScriptableObject標準のListを使用する.

	[Serializable] //シリアライズ化
	public class Sheet
	{
		public string name = string.Empty; //シート名
		public List<Param> list = new List<Param>(); //エクセルから取得したリストを格納するクラスを格納するリスト
	}

	[Serializable] //シリアライズ化
	public class Param
	{
		//-----
		public float posx=0;  //位置
		public float posy=0;
		public float posz=0;
		//-----
		public float rotatex=0;  //回転
		public float rotatey=0;
		public float rotatez=0;
		//-----
		public float scalex=0;  //拡大率縮小率
		public float scaley=0;
		public float scalez=0;
		//-----
		public float zscalex=0;  //ズーム時拡大率縮小率
		public float zscaley=0;
		public float zscalez=0;
		//-----
		public string name=null;
	}
}
