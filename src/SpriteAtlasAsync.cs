/*
 * From Awake onward, answers SpriteAtlasManager.atlasRequested by logging the requested tag and
 * loading the atlas of that name through ResourceManager, which hands the result to Unity's
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.U2D;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using Util;
using Util.Resources;

public class SpriteAtlasAsync : MonoBehaviour
{ 
    void Awake()
    {
        SpriteAtlasManager.atlasRequested += OnAtlasCallback;
    }
   
    void OnAtlasCallback(string s, Action<SpriteAtlas> action)
    {
        Debug.Log(s+"图集被加载");
        ResourceManager.instance.LoadAsset(s,"spriteatlas", action);
    }
}
