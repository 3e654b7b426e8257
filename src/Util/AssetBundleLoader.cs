/*
 * Wraps one AssetBundle and the assets loaded from it. LoadBundle opens the bundle once, either
 * synchronously or through polling by AsyncOperationManager. LoadResource calls that arrive before
 * the bundle exists are queued in m_asyncAction and replayed when the async bundle load finishes.
 * Loaded assets are cached by name in m_dic. Concurrent async requests for one asset share a
 * single AssetBundleRequest, and their callbacks are gathered in m_complete. Dispose clears only
 * the asset cache, and Release unloads the bundle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util.SingleInstance;
using Object = UnityEngine.Object;

namespace Util
{
    public class AssetBundleLoader
    {
        /// <summary>
        /// Only Failed is ever tested, in LoadResource, where it makes requests return instead of
        /// being queued.
        /// </summary>
        enum LoaderState
        {
            None = 0,
            Async = 1,
            Normal = 2,
            Failed = 3
        }

        private AssetBundle m_bundle;

        /// <summary>
        /// Deferred LoadResource calls; the async bundle finish action replays them in the order
        /// they arrived.
        /// </summary>
        private List<Action> m_asyncAction = new List<Action>();

        /// <summary>
        /// The pending async bundle request and the wrapper that stores its result in m_bundle;
        /// both are read by the polling operation registered in LoadBundle.
        /// </summary>
        private AssetBundleCreateRequest m_createRequest;
        private Action m_createComplete;

        /// <summary>
        /// 异步请求（防止重复请求）
        /// </summary>
        private Dictionary<string, AssetBundleRequest> m_request;
        /// <summary>
        /// 异步完成回调
        /// </summary>
        private Dictionary<string, List<Action<Object>>> m_complete;

        private Dictionary<string, Object> m_dic;

        private LoaderState m_state;

        public AssetBundleLoader()
        {
            m_complete = new Dictionary<string, List<Action<Object>>>();
            m_request = new Dictionary<string, AssetBundleRequest>();
            m_dic = new Dictionary<string, Object>();
        }

        /// <summary>
        /// 加载AssetBundle资源包
        /// </summary>
        /// <param name="bundleName">AssetBundle名称</param>
        /// <param name="async">是否为异步加载</param>
        /// <param name="complete">加载完成回调</param>
        public void LoadBundle(string bundleName, bool async, Action<AssetBundle> complete)
        {
            //已经加载过资源包了
            if (m_bundle != null)
            {
                // A second call loads nothing and passes the loaded bundle to its complete callback.
                if (complete != null)
                {
                    complete(m_bundle);
                }
                return;
            }

            string path = System.IO.Path.Combine(GetAssetsPath(), bundleName);

            if (async)
            {
                m_state = LoaderState.Async;

                m_createRequest = AssetBundle.LoadFromFileAsync(path);

                // When no request can be created, the caller gets null at once and the state
                // becomes Failed, so later LoadResource calls are dropped.
                if (m_createRequest == null)
                {
                    if (complete != null)
                    {
                        complete(null);
                    }

                    m_state = LoaderState.Failed;

                    return;
                }

                // Runs from the polling operation below. It takes the bundle only when the request
                // is done with progress above 0.9, and otherwise marks the state Failed; complete
                // is still called, with null, in that case.
                m_createComplete = () =>
                {
                    if (m_createRequest.isDone && m_createRequest.progress > 0.9f)
                    {
                        m_bundle = m_createRequest.assetBundle;
                    }
                    if (m_bundle == null)
                    {
                        m_state = LoaderState.Failed;
                    }
                    if (complete != null)
                    {
                        complete(m_bundle);
                    }
                };

                // On finish, the bundle completion runs first, so m_bundle is already set when the
                // queued LoadResource calls in m_asyncAction replay against it.
                MonoSingleInstanceDontDestroy<AsyncOperationManager>.GetInstance().Add(new BaseAsyncOperation(() =>
                {
                    return m_createRequest != null && m_createRequest.isDone && m_createRequest.progress > 0.9f;
                }, () =>
                {
                    if (m_createComplete != null)
                    {
                        m_createComplete();
                    }

                    foreach (var action in m_asyncAction)
                    {
                        action();
                    }
                }));
            }
            else
            {
                m_state = LoaderState.Normal;
                m_bundle = AssetBundle.LoadFromFile(path);

                if (m_bundle == null)
                {
                    m_state = LoaderState.None;
                }
                if (complete != null)
                {
                    complete(m_bundle);
                }
            }
        }

        /// <summary>
        /// Resolves an asset of type T by name. If the bundle isn't loaded, the call is queued. A
        /// cached asset answers at once. Otherwise the asset is loaded synchronously or
        /// asynchronously. complete must not be null, because every path that reaches it calls it
        /// directly.
        /// </summary>
        public void LoadResource<T>(string resourceName, bool async, Action<T> complete) where T : class
        {
           
            if (m_bundle == null)
            {
                //如果AB包加载失败直接返回
                if (m_state == LoaderState.Failed)
                {
                    return;
                }

                // The replay uses async false, so once the bundle is ready the asset loads
                // synchronously inside the bundle's finish action. A loader that is already Failed
                // gives no callback at all.
                m_asyncAction.Add(() =>
                {
                    LoadResource<T>(resourceName, false, complete);
                });
                return;
            }
            //缓存中存在资源
            Object o = null;
            if (!m_dic.TryGetValue(resourceName, out o))
            {
                //异步加载                
                if (async)
                {
                    // The first async call for a name creates the request and the poll. Example:
                    // two async calls for "a.prefab" made before it completes share one request
                    // and leave two callbacks in m_complete. Both callbacks receive the same
                    // asset, which stays in m_dic for later hits.
                    AssetBundleRequest res = null;
                    if (!m_request.TryGetValue(resourceName, out res))
                    {
                        res = m_bundle.LoadAssetAsync<T>(resourceName);
                        m_request.Add(resourceName, res);
                        //添加异步回调
                        MonoSingleInstanceDontDestroy<AsyncOperationManager>.GetInstance().Add(
                            new BaseAsyncOperation(()=>{

                                // A missing entry counts as done, so the poll ends and the finish
                                // action below does nothing.
                                if (m_request == null || !m_request.ContainsKey(resourceName))
                                {
                                    return true;
                                }

                                AssetBundleRequest request = m_request[resourceName];
                                return request.isDone && request.progress > 0.9f;
                            }, 
                            () => {

                                if (m_request == null || !m_request.ContainsKey(resourceName))
                                {
                                    return;
                                }

                                // Reads from the captured request res. The m_request and m_complete
                                // entries are removed once the callbacks have run.
                                o = res.asset;
                                // A synchronous load of the same name can fill the cache while
                                // this request is pending, which is why the key is checked first.
                                if (!m_dic.ContainsKey(resourceName))
                                {
                                    m_dic.Add(resourceName, o);
                                }
                                // The list exists here, because the same LoadResource call that
                                // registered this poll adds it a few lines below.
                                List<Action<Object>> actionList = m_complete[resourceName];
                                foreach (var action in actionList)
                                {
                                    action(o);
                                }
                                m_request.Remove(resourceName);
                                m_complete.Remove(resourceName);
                            })
                        );
                    }               
                    //回调回调add
                    if (!m_complete.ContainsKey(resourceName))
                    {
                        m_complete.Add(resourceName,new List<Action<Object>>());
                    }
                   
                    m_complete[resourceName].Add( (Object Obj)=> {
                    
                        complete(Obj as T);
                    });                                       
                }
                //同步加载
                else
                {                  
                    // The untyped LoadAsset result is cast with as, so an asset of another type
                    // reaches complete as null.
                    o = m_bundle.LoadAsset(resourceName);
                    m_dic.Add(resourceName, o);
                    complete(o as T);
                }
            }
            else
            {
                // A cache hit is answered before LoadResource returns, even when async was
                // requested.
                complete(o as T);
            }

        }

        /// <summary>
        /// 释放游戏物体
        /// </summary>
        public void Dispose()
        {
            m_dic.Clear();
        }

        /// <summary>
        /// 释放bundle资源
        /// </summary>
        public void Release()
        {
            if (m_bundle != null)
            {
                // Unload(false) keeps assets already loaded from the bundle alive, so objects in
                // m_dic stay usable; clearing m_bundle lets a later LoadBundle open the bundle
                // again.
                m_bundle.Unload(false); 
                m_bundle = null;
            }
        }

        /// <summary>
        /// Base folder for bundle files: UpdateAssets.DataPath in update mode, otherwise
        /// Application.dataPath with "!assets" appended.
        /// </summary>
        string GetAssetsPath()
        {
            if (AppConst.UpdateMode)
            {
                return UpdateAssets.DataPath;
            }
            else{
                return Application.dataPath + "!assets";
            }    
        }
    }
}
