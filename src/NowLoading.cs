/*
 * Starts loading the title scene when opened and holds it back until four seconds pass, so this
 * screen always shows at least that long.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ロード中画面
/// </summary>
public class NowLoading : MonoBehaviour {
    // Use this for initialization
    void Start () {
		StartCoroutine (LoadScene ());
	}

	private IEnumerator LoadScene(){
		var async = SceneManager.LoadSceneAsync ("title", LoadSceneMode.Single);
		// Otherwise the title scene would replace this screen as soon as it finished loading.
		async.allowSceneActivation = false;
		yield return new WaitForSeconds (4.0f);
		async.allowSceneActivation = true;
		yield return async;
	}
        
}
