/*
 * Holds an item number with position, rotation and scale vectors plus a setRotate flag, filled by
 * one of three constructors.
 */
using UnityEngine;

public class DispHintItemInfo
{
    //アイテム番号
    public int itemNo;

    //アイテムの位置
    public Vector3 itemPos;

    //アイテムの回転
    public Vector3 itemRotate;

    //アイテムの大きさ
    public Vector3 itemScale;

    //その他回転
    public bool setRotate;

    public DispHintItemInfo(int _itemNo, Vector3 _itemPos,
                           Vector3 _itemRotate, Vector3 _itemScale)
    {
        itemNo = _itemNo;
        itemPos = _itemPos;
        itemRotate = _itemRotate;
        itemScale = _itemScale;
        // The four-argument form sets setRotate to false explicitly, the same value the bool
        // default would give.
        setRotate = false;
    }

    public DispHintItemInfo(int _itemNo, Vector3 _itemPos,
                           Vector3 _itemRotate, Vector3 _itemScale, bool _setRotate)
    {
        itemNo = _itemNo;
        itemPos = _itemPos;
        itemRotate = _itemRotate;
        itemScale = _itemScale;
        setRotate = _setRotate;
    }

    /// <summary>
    /// Leaves every field at its default: itemNo 0, zero vectors including a zero scale, and
    /// setRotate false.
    /// </summary>
    public DispHintItemInfo()
    {
        ;
    }

}
