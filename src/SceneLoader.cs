/*
 * Loading goes through SceneResource with result and progress callbacks and is logged, while
 * unloading starts Unity's asynchronous unload without waiting for it.
 */
using UnityEngine;
using System;
using Util;

public static class SceneLoader
{
    static AsyncOperation s_loadingLevel = null;
    private static BaseAsyncOperation s_asyncOperation;

    public static void LoadScene(string sceneName,Action<bool> action, Action<float,bool> progressAction)
    {
        SceneResource.Instance.LoadScene(sceneName, action, progressAction);
        Debug.Log(string.Format("加载场景 {0}", sceneName));
    }

    public static void DelScene(string sceneName)
    {
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(sceneName);
    }
}
