/*
 * Drives a loading bar for an async scene load. The load starts either through the static
 * loadscene_Action, which Awake assigns, or through SceneLoad. Each frame, Update raises the
 * displayed percentage by at most one toward the real load progress. It fills the Image and slides
 * this object along x toward the MaxBallPos marker. The new scene is allowed to activate only once
 * the display reaches 100.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class LoadGameScript : MonoBehaviour
{
    public static Action<SceneNameEnum> loadscene_Action;
    private SceneNameEnum targetLoadSceneName;
    private Image loadingSlider;
    private Vector3 maxPostion;
    private AsyncOperation async;
    private int nowprocess;
    private void Awake()
    {
        loadscene_Action = (sceneName) =>
        {
            targetLoadSceneName = sceneName;
            StartCoroutine(LoadScene());
        };
    }
    private void Start()
    {
        loadingSlider = this.GetComponent<Image>();
        maxPostion = transform.parent.Find("MaxBallPos").transform.localPosition;
    }
    private IEnumerator LoadScene()
    {
        async = SceneManager.LoadSceneAsync(targetLoadSceneName.ToString());
        // While activation is held, Unity stops the reported progress at 0.9; Update releases the
        // hold when the display reaches 100.
        async.allowSceneActivation = false;
        yield return async;
    }
    private void Update()
    {
        if (async == null)
        {
            return;
        }
        int _progress;
        // From 0.9 upward the load counts as done and gives 100; below that, a progress of 0.45
        // gives 45.
        if (async.progress < 0.9f)
        {
            _progress = (int)(async.progress * 100);
        }
        else
        {
            _progress = 100;
        }
        // Because the display moves one step per frame, activation comes at least 100 frames after
        // the load starts, even when the load finishes at once.
        if (nowprocess < _progress)
        {
            nowprocess++;
        }
        loadingSlider.fillAmount = nowprocess / 100f;
        transform.localPosition = new Vector3(maxPostion.x * nowprocess / 100, transform.localPosition.y, transform.localPosition.z);
        if (nowprocess == 100)
        {
            async.allowSceneActivation = true;
        }
    }
    public void SceneLoad(SceneNameEnum name)
    {
        targetLoadSceneName = name;
        StartCoroutine(LoadScene());
    }
}
