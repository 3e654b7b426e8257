/*
 * Downloads prefab bundles by URL, keeps each loaded AssetBundle in cacheDic and passes its
 * mainAsset to the callback. The isDowning flag lets only one download run at a time. Each
 * coroutine waits for Caching.ready, then for any running download, and then checks the cache
 * again. A second request for the same URL is therefore served from the first request's result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util.Resource;
using Util.SingleInstance;

namespace Util.Resource
{
    public class DownLoadManager : MonoSingleInstanceDontDestroy<DownLoadManager>
    {
        private bool isDowning = false;
        private Dictionary<string, AssetBundle> cacheDic = new Dictionary<string, AssetBundle>();
        public void StartDownLoadPrefab<T>(string prefabName, Action<T> callback, Action actionError) where T : class
        {
            string prefabURL = AppConst.OSSResourceURL + "prefabs/" + AppConst.Platform + prefabName + ".assetbundle";
            // A cached bundle whose mainAsset is null produces no callback at all.
            if (cacheDic.ContainsKey(prefabURL))
            {
                var go = cacheDic[prefabURL].mainAsset;
                if (go != null)
                {
                    callback(go as T);
                }               
            }
            else
            {
                StartCoroutine(DownLoadPrefab(prefabURL, callback, actionError));
            }
            
        }
        IEnumerator DownLoadPrefab<T>(string url, Action<T> callback, Action actionError) where T : class
        {
            while (!Caching.ready)
            {
                yield return null;
            }
            while (isDowning)
            {
                yield return null;
            }

            if (cacheDic.ContainsKey(url))
            {
                var go = cacheDic[url].mainAsset;
                if (go != null)
                {
                    callback(go as T);
                }
                yield break;
            }

            isDowning = true;
         
            WWW www = WWW.LoadFromCacheOrDownload(url,0);
            yield return www;        
            //异常处理
            if (www.error != null)
            {
                // On a download error only actionError runs; callback is not called.
                actionError();
            }
            else
            {
                
                AssetBundle assetBundle = www.assetBundle;
                
                if (assetBundle != null)
                {
                    var go = assetBundle.mainAsset;
                    if (go != null)
                    {
                        callback(go as T);
                    }
                    if (cacheDic.ContainsKey(www.url))
                    {
                        cacheDic[www.url] = assetBundle;
                    }
                    else
                    {
                        
                        cacheDic.Add(www.url, assetBundle);
                    }            
                }
                else
                {
                    // A finished download with no bundle calls back with null and logs the URL.
                    callback(null);
                    Debug.LogError("www  scenebundle null " + www.url);
                }

            }
            www.Dispose();


            // Cleared only after the bundle is cached, so the next waiting coroutine finds it in
            // cacheDic.
            isDowning = false;         

        }

        
    }
}
