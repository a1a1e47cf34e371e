/*
 * Shows the answer page in place of the hint page.
 */
using UnityEngine;

//答えボード(UIControllerの答えボードプレハブ、タグAnswerBoard)
//ヒントボードと同じくヒントUI表示・アイテムスロット非表示・カメラ状態の保存をして、閉じる時に元に戻す
public class AnswerBoard : HintBoard {

	//ヒント表示時に保存したヒントNoの答えを出す
	protected override string GetHintName () {
		// With hintNo 3 this gives "Answer/Answer3".
		return "Answer/Answer" + ApplicationController.hintNo;
	}
}
