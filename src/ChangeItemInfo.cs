/*
 * Holds a before and after item number pair, stored exactly as the constructor receives it.
 */
using UnityEngine;


public class ChangeItemInfo
{
    //持っているアイテム番号
    public int beforeItemNo;

    //変更アイテム番号
    public int afterItemNo;
    public ChangeItemInfo(int _beforeItemNo, int _afterItemNo)
    {
        beforeItemNo = _beforeItemNo;
        afterItemNo = _afterItemNo;
    }
}
