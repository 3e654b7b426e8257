/*
 * Loads AssetBundles by URL through three tiers: an in-memory dictionary, a file under
 * persistentDataPath/prefabs named by the MD5 hex of the URL, and a download that is then saved to
 * that file. The isLoadIng flag makes loads run one at a time. Each coroutine waits while the flag
 * is set, and the StartLoadAssetBundle wrappers clear it after either callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Game;
using UnityEngine;
using UnityEngine.Networking;
using Util.SingleInstance;

public class LoadAssetBundleMgr : MonoSingleInstanceDontDestroy<LoadAssetBundleMgr>
{
    private Dictionary<string, AssetBundle> assetBundleDic = new Dictionary<string, AssetBundle>();
    private bool isLoadIng = false;

    public void StartLoadAssetBundle(string url, System.Action<AssetBundle> loadAb, System.Action loadError)
    {
        StartCoroutine(LoadAssetBundle(url, (assetBundle) =>
        {
            loadAb(assetBundle);
            isLoadIng = false;
        }, () =>
        {
            loadError();
            isLoadIng = false;
        }));
    }

    private IEnumerator LoadAssetBundle(string url, System.Action<AssetBundle> loadEnd, System.Action loadError)
    {
        // No yield lies between this loop ending and isLoadIng being set below, so one waiting
        // coroutine proceeds and the rest see the flag again.
        while (isLoadIng)
        {
            yield return null;
        }
        if (assetBundleDic.ContainsKey(url))
        {
            var assetBundle = assetBundleDic[url];
            loadEnd(assetBundle);
            yield break;
        }

        string savePath = GetLocalPath();
        var filePath = string.Format("{0}/{1}.assetbundle", savePath, UnityUtil.MD5Encrypt(url));
        isLoadIng = true;
        //本地文件存在，直接用本地的
        if (File.Exists(filePath))
        {
            var request = AssetBundle.LoadFromFileAsync(filePath);
            yield return request;
            var localAssetBundle = request.assetBundle;
            // A cached file that fails to load is deleted, and the bundle is then downloaded
            // again.
            if (localAssetBundle == null)
            {
                File.Delete(filePath);
            }
            else
            {
                loadEnd(localAssetBundle);
                if (!assetBundleDic.ContainsKey(url))
                {
                    assetBundleDic.Add(url, localAssetBundle);
                }
                yield break;
            }
        }

        yield return DownloadAssetBundle(url, (downloadBytes) =>
        {
            // Bytes are written to disk only after they load as a bundle, so a download that fails
            // to load is not cached.
            var assetBundle = AssetBundle.LoadFromMemory(downloadBytes);
            if (assetBundle == null)
            {
                loadError();
                return;
            }
            loadEnd(assetBundle);
            if (!assetBundleDic.ContainsKey(url))
            {
                assetBundleDic.Add(url, assetBundle);
            }
            Save2LocalPath(filePath, downloadBytes);
        }, () =>
        {
            loadError();
        });
    }

    public IEnumerator DownloadAssetBundle(string url, Action<byte[]> downloadEnd, System.Action downloadError)
    {
        using (var request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            // An empty error string counts as success.
            if (string.IsNullOrEmpty(request.error))
            {
                downloadEnd(request.downloadHandler.data);
                request.Dispose();
            }
            else
            {
                Debug.LogError(url + " downloadError");
                downloadError();
            }
        }
    }

    private void Save2LocalPath(string filePath, byte[] bytes)
    {
        try
        {
            // A failed write is only logged; the bundle already loaded stays in the dictionary.
            File.WriteAllBytes(filePath, bytes);
        }
        catch (Exception e)
        {
            Debug.LogError(filePath + " error " + e);
        }
    }

    private string GetLocalPath()
    {
        // The folder is created on first use.
        string path = Application.persistentDataPath + "/prefabs";
        if (!Directory.Exists(path))
            Directory.CreateDirectory(path);
        return path;
    }
}
