/*
 * Pairs an item number with a zoom type, both stored exactly as passed.
 */
using UnityEngine;

public class ZoomItemInfo
{
    //アイテム番号
    public int itemNo;

    //ズームタイプ
    public int zoomType;

    public ZoomItemInfo(int _itemNo, int _zoomType)
    {
        itemNo = _itemNo;
        zoomType = _zoomType;
    }

}
