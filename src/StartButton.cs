/*
 * Starts a new game after the tap sound and punch when there is no save data, and marks that save
 * data now exists. If save data already exists, it asks the UIController to show a confirmation
 * board instead.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StartButton : MonoBehaviour
{
    //二重押し防止
    private bool m_OnButton = false;

    public void OnStartButton()
    {
        if(m_OnButton)
        {
            return;
        }
        m_OnButton = true;
        var audioMixerController = GameObject.FindWithTag("AudioMixerController");
        audioMixerController.SendMessage("PlayTapSound");
        transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f, 1).OnComplete(() =>
        {
            m_OnButton = false;
            // When saveGameOn equals DATA_NASHI, it is set to DATA_ARI and saved before
            // StartNewGame. The next tap on Start then shows the confirmation board.
            if (ApplicationController.saveGameOn == Const.SaveGame.DATA_NASHI)
            {
                ApplicationController.saveGameOn = Const.SaveGame.DATA_ARI;
                PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveGameOn, ApplicationController.saveGameOn);
                PlayerPrefs.Save();

                var uiController = GameObject.FindWithTag("UIController");
                uiController.SendMessage("StartNewGame");
            }
            else
            {
                var uiController = GameObject.FindWithTag("UIController");
                uiController.SendMessage("DispNewGameKakuninBoard");
            }
        });
    }
}
