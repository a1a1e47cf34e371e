/*
 * Blinks an image by swapping between two sprites every 0.7 seconds, starting on the off sprite
 * each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using StringLiteral = Const.StringLiteral;

public class HintTapImage : MonoBehaviour {

	public Image m_TapImage;
	public Sprite m_TapSprite;
	public Sprite m_TapOffSprite;

	float m_Timer;
	bool m_OnTap;

	void OnEnable () {
		m_Timer = 0.0f;
		m_TapImage.sprite = m_TapOffSprite;
		m_OnTap = false;
	}

	void Update () {
		m_Timer += Time.deltaTime;
		// Resetting to zero, rather than subtracting 0.7, drops any frame overshoot from the
		// interval.
		if (m_Timer >= 0.7f) {
			if (m_OnTap) {
				m_TapImage.sprite = m_TapOffSprite;
			} else {
				m_TapImage.sprite = m_TapSprite;
			}
			m_OnTap = !m_OnTap;
			m_Timer = 0.0f;
		}
	}
}
