/*
 * Bundles a color number with a Z position so both travel together as one received value.
 */
using UnityEngine;

// 送られてきた値を保持しておくクラス
public class BidamaInfo
{
    public int colorNo; // row:色は0-2
    public float posZ; // row:-0.5-+0.5

    public BidamaInfo(int _colorNo, float _posZ)
    {
        colorNo = _colorNo;
        posZ = _posZ;
    }
}
