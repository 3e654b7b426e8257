/*
 * Loads the platform's AssetBundleManifest and answers dependency queries against it. LoadManifest
 * must run before Find, because Find reads m_manifest directly. The base path is
 * UpdateAssets.DataPath or the StreamingAssets folder, chosen by AppConst.UpdateMode. The manifest
 * bundle is unloaded with Unload(false), so the manifest object already read from it stays usable.
 */
using UnityEngine;

public class AssetManifestData
{

    private AssetBundleManifest m_manifest;

    public AssetManifestData()
    {

    }

    /**
 * 取得对应平台的AssetBundle配置清单，它包含了所有AssetBundle压缩后的名称及其依赖关系
 * Loads the manifest.
 */
    public void LoadManifest()
    {
        //由于框架中的BundlePath地址都是以/结尾，中间已经进行了拼接，所以此处不需要再跟目录
        string bundlePath = AppConst.UpdateMode ? UpdateAssets.DataPath : Application.streamingAssetsPath + "/";

        //加载StreamingAssets包
        var manifestRequest = AssetBundle.LoadFromFile(bundlePath + "StreamingAssets");
        //加载资源配置清单文件
        m_manifest = manifestRequest.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        //加载完后卸载StreamingAssets包，避免包中对象影响后续变更逻辑
        manifestRequest.Unload(false);
    }

    /// <summary>
    /// 通过bundle名，取出其bundle和依赖的所有bundle
    /// </summary>
    /// <param name="bundleName"></param>
    /// <returns></returns>
    public string[] Find(string bundleName)
    {
        //这个manifest也是以相对地址为单位的
        return m_manifest.GetAllDependencies(bundleName);
    }
}
