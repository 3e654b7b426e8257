/*
 * Central asset loader. In Pack mode, Init reads the AssetBundle manifest and the "resourcelist"
 * bundle, whose JSON maps each bundle name to a '|'-separated list of file names, and inverts that
 * map into m_dic. A load goes from name plus suffix to the owning bundle via m_dic, then to its
 * manifest dependencies. Each bundle has one AssetBundleLoader in m_bundleDic, and the owning
 * loader's LoadResource produces the asset. The private LoadAsset does its work only in Pack mode.
 */
using System.Collections.Generic;
using LitJson;
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.U2D;
using Util.DebugTools;
using Util.Resource;
using Util.SingleInstance;

namespace Util.Resources
{
    public class ResourceManager:SingleInstance<ResourceManager>
   {

        /// <summary>
       /// 开发模式
       /// 1.开发模式中，路径基于Streaming
       /// 2.非开发模式，加载AB包
       /// </summary>
       public ResourcesLoadFun m_mode = ResourcesLoadFun.Pack;

       /// <summary>
       /// Maps a file name with its suffix, such as "hero.prefab", to the name of the bundle that
       /// holds it; GetBundleName reads it.
       /// </summary>
       private Dictionary<string, string> m_dic;
       //加载内存中的AssetBundleLoader
       private Dictionary<string, AssetBundleLoader> m_bundleDic;

       /// <summary>
       /// GetAssetBundleLoader calls Find on this, so it must be loaded first; only Init in Pack
       /// mode sets it.
       /// </summary>
       public AssetManifestData m_manifest;

        /// <summary>
        /// Init runs from the constructor, after field initialisers, so it sees m_mode at its
        /// default.
        /// </summary>
        public ResourceManager()
        {
            Init();
        }

        public void Init()
        {
            m_dic = new Dictionary<string, string>();
            m_bundleDic = new Dictionary<string, AssetBundleLoader>();
            if (m_mode == ResourcesLoadFun.Pack)
            {            
                m_manifest = new AssetManifestData();
                m_manifest.LoadManifest();

                AssetBundleLoader loader = new AssetBundleLoader();
                // The resourcelist bundle loads synchronously, so m_dic is complete before Init
                // returns; the loader is released afterwards and never kept in m_bundleDic.
                loader.LoadBundle("resourcelist", false, (bundle) => {
                    
                    var asset = bundle.LoadAsset("resourcelist");
                    if (asset != null)
                    {
                        TextAsset textAsset = asset as TextAsset;
                        string contenjjsosn = textAsset.text;
                        JsonData table = JsonMapper.ToObject(contenjjsosn);
                        IDictionary dic = table;
                        foreach (string key in dic.Keys)
                        {
                            // Example: a key "ui_bundle" whose value is "a.prefab|b.png" maps both
                            // a.prefab and b.png to ui_bundle.
                            string[] oarr = dic[key].ToString().Split('|');
                            for (int i = 0, len = oarr.Length; i < len; ++i)
                            {
                                // A duplicate is logged and skipped, so the first mapping is kept.
                                if (m_dic.ContainsKey(oarr[i]))
                                {
                                    Debug.Log("key:" + oarr[i] + "value:" + key);
                                    continue;
                                }
                                m_dic.Add(oarr[i], key);
                            }
                        }                                        
                    }
                    loader.Release();
                });                
            }
        }
       
        #region 依赖
        /// <summary>
        /// Loads the fixed asset_gfx-bundle through WWW, using a coroutine on the
        /// AsyncOperationManager instance, and reports success through call.
        /// </summary>
        public void LoadDependent(Action<bool> call)
        {
            var s = new string[] { "asset_gfx-bundle" };

            MonoSingleInstanceDontDestroy<AsyncOperationManager>.instance.StartCoroutine(LoadDependentAsync(s, call));
        }

        IEnumerator LoadDependentAsync(string[] dependentList, Action<bool> call)
        {
            string path = string.Empty;
            path = (AppConst.UpdateMode ? UpdateAssets.DataPath : ("file:///" + Application.streamingAssetsPath + "/")) + dependentList[0];
            Debug.Log(path);
            WWW www = new WWW(path);
            yield return www;
            if (www.error != null)
            {
                Debug.Log(www.error);
                call(false);
                yield break;
            }

            // call(true) runs after every asset in the bundle has been loaded asynchronously;
            // neither the WWW nor the bundle is stored here.
            AssetBundleRequest req = www.assetBundle.LoadAllAssetsAsync();
            yield return req;
            call(true);
        }


        #endregion       

        #region  Helper
        /// <summary>
        /// 加载游戏物体
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        /// <param name="async"></param>
        public void LoadGameObject(string name, Action<GameObject> callback, bool async = true)
        {
            // A null or empty name returns without invoking callback.
            if(string.IsNullOrEmpty(name)) return;
            this.LoadAsset<GameObject>(name, "prefab", callback, async);
        }

        /// <summary>
        /// 加载音频
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        /// <param name="async"></param>
        public void LoadAudioClip(string name, Action<AudioClip> callback, bool async = true)
        {
            this.LoadAsset<AudioClip>(name, "mp3", callback, async);
        }

        /// <summary>
        /// 加载二进制文件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        /// <param name="async"></param>
        public void LoadTextAsset(string name, Action<TextAsset> callback, bool async = true)
        {
            this.LoadAsset<TextAsset>(name, "bytes", callback, async);
        }

        /// <summary>
        /// 加载Text
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        /// <param name="async"></param>
        public void LoadText(string name, Action<TextAsset> callback, bool async = true)
        {
            this.LoadAsset<TextAsset>(name, "txt", callback, async);
        }

        /// <summary>
        /// 加载XML文件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        /// <param name="async"></param>
        public void LoadXMLAsset(string name, Action<TextAsset> callback, bool async = true)
        {
            this.LoadAsset<TextAsset>(name, "xml", callback, async);
        }

        /// <summary>
        /// 加载图标
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        /// <param name="async"></param>
        SpriteAtlas runningAtlas;
        /// <summary>
        /// Every sprite comes from the one atlas "icon_atlas.spriteatlas", which is loaded on first
        /// use and kept in runningAtlas; later calls answer synchronously. Until the atlas arrives,
        /// each call issues its own LoadAsset. A name missing from the atlas gives null from
        /// GetSprite.
        /// </summary>
        public void LoadSpriteAsset(string name, UIFrameWork.UISpriteDelegate callback, bool async = true)
        {
            if (runningAtlas == null)
            {
                LoadAsset<SpriteAtlas>("icon_atlas", "spriteatlas", (SpriteAtlas atlas) =>
                 {
                     if (atlas != null)
                     {
                         runningAtlas = atlas;
                         callback(atlas.GetSprite(name));
                     }
                     else
                     {
                         callback(null);
                     }
                 }, async);
            }
            else
            {
                callback(runningAtlas.GetSprite(name));
            }
           
        }

        public void LoadSpriteBySingleAsset(string name, UIFrameWork.UISpriteDelegate callback, bool async = true)
        {
            this.LoadAsset<Texture2D>(name, "png", (texture) =>
            {
                if (texture != null)
                {
                    // The sprite covers the whole texture, with its pivot at Vector2.zero, the
                    // bottom-left corner.
                    callback(Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), Vector2.zero));
                }
                else
                {
                    callback(null);
                }
            }, async);
        }

        /// <summary>
        /// Loads nothing and only invokes callback when it is not null.
        /// </summary>
        public void LoadSpriteAsset2(UnityEngine.Events.UnityAction callback)
        {
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// 加载曲线
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="callback"></param>
        /// <param name="async"></param>
        public void LoadAnimationCurveAsset(string name, Action<SkillAnimationCurveData> callback, bool async = true)
        {
            this.LoadAsset<SkillAnimationCurveData>(name, "asset", callback, async);
        }
        #endregion


        #region Help2

        /// <summary>
        /// 加载Asset资源
        /// 打包后生成的Assetbundle
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="callback"></param>
        private void LoadAsset<T>(string trueName, Action<T> callback,bool async = true) where T : class
        {           
           
            // trueName already carries its suffix; outside Pack mode nothing is loaded and
            // callback is not invoked.
            if (m_mode == ResourcesLoadFun.Pack)
            {
                //取得资源对应的bundle
                AssetBundleLoader loader = GetAssetBundleLoader(trueName, async);
                // GetAssetBundleLoader returns null only when no bundle is mapped to trueName, so
                // the caller gets null at once.
                if (loader == null)
                {
                    DebugTools.DebugHelper.Log(string.Format("资源{0}没找到", trueName), DebugTypeEnum.Base);
                    loader = GetAssetBundleLoader(trueName, async);
                    callback(null);
                }
                else
                { 
                    // The loader may still be opening its bundle, in which case LoadResource
                    // queues this request until the bundle arrives.
                    loader.LoadResource<T>(trueName, async, clip =>
                    {
                        if (clip == null)
                        {
                            DebugTools.DebugHelper.Log(string.Format("资源{0}加载失败", trueName), DebugTypeEnum.Base);
                        }

                        if (callback != null)
                        {
                            callback(clip);
                        }                       
                    });
                }

            }
        }

        /// <summary>
        /// Builds "name.suffix" and routes it. With AppConst.DownLoadPrefab set, a prefab that has
        /// no bundle in m_dic is downloaded by DownLoadManager using the bare name, and a download
        /// error falls back to the private overload. Example: LoadAsset("hero", "prefab", cb) looks
        /// up "hero.prefab". If that name is unmapped, the download URL ends in prefabs/ +
        /// AppConst.Platform + "hero.assetbundle".
        /// </summary>
        public void LoadAsset<T>(string name, string suffix, Action<T> callback, bool async = true) where T : class
        {
            string trueName = string.Format("{0}.{1}", name, suffix);

            //部分prefab模型文件读取远程下载

            if (AppConst.DownLoadPrefab)
            {
                if (suffix == "prefab")
                {
                    string bundleName = GetBundleName(trueName);
                    if (string.IsNullOrEmpty(bundleName))
                    {
                        MonoSingleInstanceDontDestroy<DownLoadManager>.instance.StartDownLoadPrefab(name, callback,
                            () => { LoadAsset(trueName, callback, async); });
                    }
                    else
                    {
                        LoadAsset(trueName, callback, async);
                    }
                }
                else
                {
                    LoadAsset(trueName, callback, async);
                }
            }
            else
            {
                LoadAsset(trueName, callback, async);
            }
            
           

            


        }

        #endregion


        /// <summary>
        /// Unloads and drops the bundle that owns name.bytes, so a later load opens it again;
        /// dependency bundles stay loaded. If that bundle was not registered yet,
        /// GetAssetBundleLoader first starts loading it and its dependencies.
        /// </summary>
        public void DelTextAsset(string name)
        {
            string trueName = string.Format("{0}.bytes", name);
            if (m_mode == ResourcesLoadFun.Pack)
            {
                //取得资源对应的bundle
                AssetBundleLoader loader = GetAssetBundleLoader(trueName);
                if (loader != null)
                {                  
                    loader.Release();
                    loader.Dispose();

                    string bundeName = GetBundleName(trueName);
                    m_bundleDic.Remove(bundeName);

                }
            }
        }

        /// <summary>
        /// 根据资源名获得对应的bundle
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetBundleName(string name)
        {
            // Unknown names give string.Empty, and callers test for that rather than for null.
            if (m_dic.ContainsKey(name))
            {
                return m_dic[name];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Takes a bundle name, not a resource name. Starts an async load and registers the loader,
        /// so later GetAssetBundleLoader calls reuse it; dependencies are not loaded here.
        /// actionCompleted runs when the load ends, also on failure, because LoadBundle then calls
        /// back with null.
        /// </summary>
        public void PreLoadBunder(string bundleName, Action actionCompleted)
        {
            
            if (m_mode == ResourcesLoadFun.Fast)
            {
                actionCompleted();
                return;
            }

            // An empty name has nothing to load, so it completes at once.
            if (bundleName == string.Empty)
            {
                if (actionCompleted != null)
                {
                    actionCompleted();
                }
                return;
            }

            // An existing entry completes at once, whether or not its bundle has finished
            // loading.
            if (!m_bundleDic.ContainsKey(bundleName))
            {
                AssetBundleLoader bundleBytesPipeline = new AssetBundleLoader();
                bundleBytesPipeline.LoadBundle(bundleName,true, (bundle) => {

                    if (actionCompleted != null)
                    {
                        actionCompleted();
                    }
                });

                m_bundleDic.Add(bundleName, bundleBytesPipeline);
            }
            else if (actionCompleted != null)
            {
                actionCompleted();
            }
        }

        /// <summary>
        /// Maps a resource name to its bundle, makes sure each dependency listed by the manifest
        /// has a loader in m_bundleDic, and returns the bundle's own loader, creating it if needed.
        /// bundleOver runs when a newly created load finishes, and bundleExistence runs at once
        /// when the loader already existed. The returned loader may still be loading.
        /// </summary>
        public AssetBundleLoader GetAssetBundleLoader(string resoureceName,bool async = true,Action bundleOver = null,Action bundleExistence = null)
        {
            string bundleName = GetBundleName(resoureceName);

            if (bundleName == string.Empty)
            {
                return null;
            }

            //依赖项加载
            string[] dependList = m_manifest.Find(bundleName);
            // Dependencies start before the main bundle, with the same async flag, and nothing
            // waits for them; they only need to stay open so references from the main bundle can
            // resolve.
            for (int i = 0; i < dependList.Length; i++)
            {
                if (!m_bundleDic.ContainsKey(dependList[i]))
                {
                    AssetBundleLoader bundleBytesPipeline = new AssetBundleLoader();
                    bundleBytesPipeline.LoadBundle(dependList[i],async, (bundle) => { });

                    m_bundleDic.Add(dependList[i], bundleBytesPipeline);
                }
            }


            AssetBundleLoader loader = null;
            //获得当前资源的bundle
            if (!m_bundleDic.TryGetValue(bundleName, out loader))
            {
                loader = new AssetBundleLoader();
                loader.LoadBundle(bundleName, async, (bundle) => {

                    if (bundleOver != null)
                    {
                        bundleOver();
                    }
                });
                m_bundleDic.Add(bundleName, loader);
            }
            else
            {
                if (bundleExistence != null)
                {
                    bundleExistence();
                }
            }
            return loader;
        }
        

        
        #region Dispose

        /// <summary>
        /// Each loader's Dispose only clears its cached assets, so bundles stay loaded. Init must
        /// run again before further loads, because m_manifest is null afterwards.
        /// </summary>
        public void Dispose()
        {
            m_manifest = null;
            m_dic.Clear();
            foreach (var kv in m_bundleDic)
            {
               kv.Value.Dispose();
            }

            m_bundleDic.Clear();
        }

        /// <summary>
        /// 释放资源，当加载新的场景，或者需要插入释放时调用
        /// </summary>
        public void Free()
        {
            // Clears every loader's asset cache but keeps the loaders and their open bundles, so
            // later loads reload assets from the same bundles.
            foreach (var kv in m_bundleDic)
            {
                kv.Value.Dispose();
            }        
        }

        #endregion

    }
}
