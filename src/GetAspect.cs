/*
 * Sorts the screen into one of four portrait ratio classes. Each Check method recomputes the
 * nearest ratio from the current Screen size and compares it with one constant.
 */
using UnityEngine;

//画面のアスペクト比の判定(縦画面、比率 = 高さ / 幅)
//3:4、9:16、1:2、9:19のうち一番近い比率を判定する。9:16の場合はどれもfalse
public class GetAspect
{
	//高さ / 幅
	private const float RATIO_34 = 4.0f / 3.0f;		//3:4
	private const float RATIO_916 = 16.0f / 9.0f;		//9:16
	private const float RATIO_12 = 2.0f / 1.0f;		//1:2
	private const float RATIO_919 = 19.0f / 9.0f;		//9:19

	//3:4に一番近い場合true
	public bool CheckAspect34()
	{
		return GetNearestRatio () == RATIO_34;
	}

	//9:19に一番近い場合true
	public bool CheckAspect919()
	{
		return GetNearestRatio () == RATIO_919;
	}

	//1:2に一番近い場合true
	public bool CheckAspect12()
	{
		return GetNearestRatio () == RATIO_12;
	}

	//画面の比率に一番近い比率を返す
	private float GetNearestRatio()
	{
		// With 1080x2340 the ratio is 2.167. Its distances to the four ratios are 0.833, 0.389,
		// 0.167 and 0.056, so 9:19 wins.
		float ratio = (float)Screen.height / Screen.width;

		float[] ratioArray = { RATIO_34, RATIO_916, RATIO_12, RATIO_919 };

		float nearest = RATIO_916;
		float minDiff = float.MaxValue;

		for (int i = 0; i < ratioArray.Length; i++) 
		{
			float diff = Mathf.Abs (ratio - ratioArray [i]);
			// The test is strict, so on an equal distance the earlier entry wins. With a width of
			// 0 the ratio is infinite or NaN, so no test passes and 9:16 stays.
			if (diff < minDiff) 
			{
				minDiff = diff;
				nearest = ratioArray [i];
			}
		}

		return nearest;
	}
}
