using UnityEngine;

/// <summary>
/// 証明写真用のライト
/// </summary>
public class SetShomeiLight
{
    //　撮影用ライトのフラグ
    public bool shomei;

    //　青信号ライトのフラグ
    public bool blue;

    //　黄信号ライトのフラグ
    public bool yellow;

    //　赤信号ライトのフラグ
    public bool red;

    /// <summary>
    /// 初期化
    /// </summary>
    public SetShomeiLight()
    {
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="_shomei">撮影ライト</param>
    /// <param name="_blue">青信号</param>
    /// <param name="_yellow">黄信号</param>
    /// <param name="_red">赤信号</param>
    public SetShomeiLight(bool _shomei, bool _blue, bool _yellow, bool _red)
    {
        shomei = _shomei;
        blue = _blue;
        yellow = _yellow;
        red = _red;
    }
}
