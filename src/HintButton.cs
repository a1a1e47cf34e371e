/*
 * Plays the tap sound and punches the hint image's scale. When the 0.2-second tween completes, it
 * opens the hint board in development builds and the watch-ads board otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintButton : MonoBehaviour
{
    public GameObject m_HintImageObj;
    private bool m_OnButton;

	public void OnHintButton()
    {
		// 移動ロックか。
		if (ApplicationController.onMoveLock)
			return;

        // m_OnButton ignores further taps until the tween's OnComplete clears it.
        if(m_OnButton)
            return;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        m_OnButton = true;

		m_HintImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() => 
        {
            if (Debug.isDebugBuild)
            {
                GameObject.FindWithTag("UIController").SendMessage("DispHintBoard");
            }
            else
            {
                GameObject.FindWithTag("UIController").SendMessage("DispWatchAdsBoard");
            }

            m_OnButton = false;
		});
    }
}
