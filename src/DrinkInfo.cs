/*
 * Holds three ints, two drink type values and a topping value, set once by the constructor.
 */
using UnityEngine;

/// <summary>
/// ドリンク情報
/// </summary>
public class DrinkInfo
{
    //ドリンク種類1
    public int drinkType1;

    //ドリンク種類2
    public int drinkType2;

    //トッピング
    public int drinkTopping;

    public DrinkInfo(int _type1, int _type2, int _topping)
    {
        drinkType1 = _type1;
        drinkType2 = _type2;
        drinkTopping = _topping;
    }
}
