/*
 * Loads Unity scenes asynchronously through one component attached to the Launch GameObject and
 * reached through the static Instance. LoadScene picks the route. When AppConst.DownLoadMap is on,
 * scenes not in AppConst.SceneIgnoreList are first fetched as asset bundles by DownLoadScene. In
 * Pack mode, the ResourceManager's asset bundle loader is asked for sceneName + ".unity" before
 * loading. Otherwise the scene loads directly. Both coroutines report through progress(value,
 * downloading) and finish with callback(success).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Linq;
using Util.SingleInstance;
/// <summary>
/// 场景管理
/// </summary>
public class SceneResource : MonoBehaviour
{
    public class SceneData
    {
        public string path;
        public string sceneName;
    }

    /// <summary>
    /// This is assigned only in Awake, so Instance stays null until Init has added the component
    /// and Awake has run.
    /// </summary>
    static SceneResource instance;

    public SceneResource()
    {
    }

    public static SceneResource Instance
    {
        get { return instance; }
    }

    public static void Init()
    {
        // A GameObject named Launch must exist; otherwise Find returns null and AddComponent
        // throws. Adding the component runs Awake, which sets instance.
        GameObject.Find("Launch").AddComponent<SceneResource>();
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="sceneName"></param>
    /// <param name="callback"></param>
    public void LoadScene(string sceneName, System.Action<bool> callback, System.Action<float, bool> progress)
    {
        if (AppConst.DownLoadMap)
        {
            if (AppConst.SceneIgnoreList.Contains(sceneName))
            {
                StartCoroutine(OnLoadScene(sceneName, callback, progress));
            }
            else
            {
                StartCoroutine(DownLoadScene(sceneName, callback, progress));
            }
        }
        else if (SingleInstance<Util.Resources.ResourceManager>.instance.m_mode == ResourcesLoadFun.Pack)
        {
            // Both delegates start the same scene load.
            Util.AssetBundleLoader assetBundleLoader = SingleInstance<Util.Resources.ResourceManager>.Instance.GetAssetBundleLoader(sceneName + ".unity", true, () =>
            {
                StartCoroutine(OnLoadScene(sceneName, callback, progress));
            }, () =>
            {
                StartCoroutine(OnLoadScene(sceneName, callback, progress));
            });
            // If no loader is returned, the scene load is started here instead.
            if (assetBundleLoader == null)
                StartCoroutine(OnLoadScene(sceneName, callback, progress));
        }
        else
        {
            StartCoroutine(OnLoadScene(sceneName, callback, progress));
        }
    }

    IEnumerator DownLoadScene(string sceneName, System.Action<bool> callback, System.Action<float, bool> progress)
    {
        // LoadFromCacheOrDownload needs the cache system to be ready before it is called.
        while (!Caching.ready)
            yield return null;
        // The URL is the resource URL, then "maps/", then the platform prefix, then the scene
        // name, with no separator between the platform and the scene name.
        WWW www = WWW.LoadFromCacheOrDownload(AppConst.OSSResourceURL + "maps/" + AppConst.Platform + sceneName + ".unity3d", 0);

        while (!www.isDone)
        {
            // Download progress is reported with the flag set to true, and only for values
            // strictly between 0 and 0.9.
            if (progress != null && www.progress < 0.9f && www.progress > 0)
            {
                progress(www.progress, true);
            }
            yield return null;
        }
        yield return www;
        if (www.error != null)
        {
            callback(false);
        }
        else
        {
            AssetBundle scenebundle = www.assetBundle;
            if (scenebundle != null)
            {
                AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
                if (async != null)
                {
                    while (!async.isDone)
                    {
                        // During the scene-load phase only values above 0.9 are reported, with the
                        // flag set to false.
                        if (progress != null && async.progress > 0.9f)
                        {
                            progress(async.progress, false);
                        }
                        yield return null;
                    }
                    // When activation is allowed, a final value of 1 is sent after isDone.
                    if (async.allowSceneActivation && progress != null)
                    {
                        progress(1, false);
                    }
                }

                // The callback runs before the bundle is unloaded. Unload(false) frees the bundle
                // but keeps the objects already loaded from it.
                callback(async != null);
                scenebundle.Unload(false);
            }
            else
            {
                callback(false);
            }
        }
        // Every path reaches this line, including a download error, so the WWW is always disposed.
        www.Dispose();
    }

    IEnumerator OnLoadScene(string sceneName, System.Action<bool> callback, System.Action<float, bool> progress)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
        if (async != null)
        {
            while (!async.isDone)
            {
                // Unlike DownLoadScene, every progress value is passed on without filtering.
                if (progress != null)
                {
                    progress(async.progress, false);
                }
                yield return null;
            }
            if (async.allowSceneActivation && progress != null)
            {
                progress(1, false);
            }
        }
        // The result is false only when LoadSceneAsync returned null.
        callback(async != null);
    }
}
