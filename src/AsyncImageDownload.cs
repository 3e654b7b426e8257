using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads player head pictures from their URL into an Image. Each picture is fetched once and kept;
/// those loaded for the ranking screen are kept apart so ClearRankCache can drop them. A new load
/// into an Image replaces the one still running for it, and StopLoadImage cancels it (keyed by the
/// Image's instance id, as a recycled chat row passes it).
/// </summary>
public class AsyncImageDownload : MonoBehaviour
{
    private static AsyncImageDownload s_instance;

    private readonly Dictionary<string, Sprite> m_cache = new Dictionary<string, Sprite>();
    private readonly Dictionary<string, Sprite> m_rankCache = new Dictionary<string, Sprite>();
    private readonly Dictionary<int, Coroutine> m_loading = new Dictionary<int, Coroutine>();

    public static AsyncImageDownload Instance { get { return GetInstance(); } }

    public static AsyncImageDownload GetInstance()
    {
        if (s_instance == null)
        {
            GameObject go = new GameObject("AsyncImageDownload");
            DontDestroyOnLoad(go);
            s_instance = go.AddComponent<AsyncImageDownload>();
        }
        return s_instance;
    }

    public void SetAsyncImage(string url, Image image, bool isRank = false)
    {
        if (string.IsNullOrEmpty(url) || image == null)
        {
            return;
        }
        int id = image.GetInstanceID();
        StopLoadImage(id);
        Sprite sprite;
        if (m_cache.TryGetValue(url, out sprite) || m_rankCache.TryGetValue(url, out sprite))
        {
            image.sprite = sprite;
            return;
        }
        m_loading[id] = StartCoroutine(Load(url, image, id, isRank));
    }

    private IEnumerator Load(string url, Image image, int id, bool isRank)
    {
        WWW www = new WWW(url);
        yield return www;
        m_loading.Remove(id);
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("头像下载失败 " + url + " " + www.error);
            yield break;
        }
        Texture2D texture = www.texture;
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        (isRank ? m_rankCache : m_cache)[url] = sprite;
        if (image != null)
        {
            image.sprite = sprite;
        }
    }

    public void StopLoadImage(int imageId)
    {
        Coroutine loading;
        if (m_loading.TryGetValue(imageId, out loading))
        {
            if (loading != null)
            {
                StopCoroutine(loading);
            }
            m_loading.Remove(imageId);
        }
    }

    public void ClearRankCache()
    {
        m_rankCache.Clear();
    }
}
