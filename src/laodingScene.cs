/*
 * Loads the scene at LoadingSceneIndex in the background on start, shows progress as a UI image's
 * fill, and lets the scene activate once loading is done.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class laodingScene : MonoBehaviour {
    AsyncOperation AsyOp;
    public Image _LoadingBar;
    public int LoadingSceneIndex;
    void Start() {
        StartCoroutine(Loading());
    }
    IEnumerator Loading() {
        Debug.Log("Code over Loading");
        Debug.Log("No error over");
        AsyOp = SceneManager.LoadSceneAsync(LoadingSceneIndex);
        AsyOp.allowSceneActivation = false;

        while (!AsyOp.isDone) {
            _LoadingBar.fillAmount = AsyOp.progress;

            // While activation is held back, progress stops at 0.9, so reaching it means loading
            // has finished.
            if (AsyOp.progress == 0.9f) {
                _LoadingBar.fillAmount = 1.0f;
                AsyOp.allowSceneActivation = true;
            }

            yield return null;
        }

        if (AsyOp.progress == 0.9f) {
            _LoadingBar.fillAmount = 1.0f;
            AsyOp.allowSceneActivation = true;
        }
    }
}
