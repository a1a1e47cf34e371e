/*
 * Opens a hint. Start tells the UI and item controllers that hint mode is on, saves the main
 * camera position, rotation and FOV, chooses a hint number, and instantiates prefab Hint/Hint<No>
 * under this object. CloseProc, sent by the hint's close button, has the hint restore room state,
 * reverses the UI messages, puts the camera back and destroys the board together with the hint
 * child.
 */
using UnityEngine;
using DG.Tweening;
using StringLiteral = Const.StringLiteral;

public class HintBoard : MonoBehaviour {

	int m_HintNo;		//ヒントNo

	Vector3 m_CameraPos;
	Vector3 m_CameraRotate;
	float m_CameraFOV;

	GameObject m_HintObj;

	//ヒントが表示されていなかったらヒントを表示する
	public int[] m_HintJunbanNo = new int[50];

	void Start () {

		//ユーザーI/F制御へヒント表示を教える
		GameObject.FindWithTag(StringLiteral.UIControllerTag.ToString()).SendMessage("DispHintUI");

		//アイテムスロットを不表示
		GameObject.FindWithTag(StringLiteral.ItemControllerTag.ToString()).SendMessage("SetActiveItemSlot", false);

		//カメラ状態をバックアップ
		m_CameraPos = Camera.main.transform.localPosition;
		m_CameraRotate = Camera.main.transform.localRotation.eulerAngles;
		m_CameraFOV = Camera.main.fieldOfView;

		// Loads from Resources by the path that GetHintName returns.
		m_HintObj = Instantiate(Resources.Load(GetHintName())) as GameObject;
		m_HintObj.transform.SetParent(this.gameObject.transform, false);
		m_HintObj.transform.localPosition = new Vector3 ( 0.0f, 0.0f, 0.0f);

	}

	//出すヒントNoを決めてヒントのプレハブ名を返す
	protected virtual string GetHintName () {

		// It stays 0, giving Hint/Hint0, when eventInfo[0] is set or every listed event is already
		// set.
		m_HintNo = 0;

		//ヒント他にゲット達成しているところからヒントを出す
		if (!ApplicationController.eventInfo[0]) {
			// Takes priority over the list: event 76 set, 77 not set and exactly 3 coins gives 95.
			if (ApplicationController.eventInfo[76] && !ApplicationController.eventInfo[77] && ApplicationController.tenbinCoinCount == 3) {
				m_HintNo = 95; 	//天秤完成
			} else {
				// Picks the first listed event not yet set; for example, with eventInfo[10] true
				// and eventInfo[12] false, the list {10, 12} gives 12. Inside this branch
				// eventInfo[0] is false, so any unused 0 entry stops the search at hint 0.
				for (int i = 0; i < m_HintJunbanNo.Length; i++) {
					if (!ApplicationController.eventInfo[m_HintJunbanNo[i]]) {
						m_HintNo = m_HintJunbanNo[i];
						break;
					}
				}
			}
		}

		Debug.Log("*** HintNo = " + m_HintNo);

		//ヒント再表示の為保存しておく
		ApplicationController.hintNo = m_HintNo;

		return "Hint/Hint" + m_HintNo;
	}

	void CloseProc () {

		//ヒント状態を元に戻す
		m_HintObj.SendMessage("SetRestoreGameObject");

		//ユーザーI/F制御へヒント無しを教える
		GameObject.FindWithTag(StringLiteral.UIControllerTag.ToString()).SendMessage("UnDispHintUI");

		//アイテムスロットを表示
		GameObject.FindWithTag(StringLiteral.ItemControllerTag.ToString()).SendMessage("SetActiveItemSlot", true);

		//カメラ状態を戻す
		Camera.main.transform.localPosition = m_CameraPos;
		// Rebuilt from the saved Euler angles.
		Camera.main.transform.localRotation = Quaternion.Euler(m_CameraRotate);
		Camera.main.fieldOfView = m_CameraFOV;

		//自分を消す
		Destroy(this.gameObject);

	}
}
