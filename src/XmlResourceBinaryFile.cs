/*
 * Base for XML-backed configs. LoadFile asks ResourceManager for the asset at path; in the
 * callback, it passes the text to the subclass's Load, or logs the path when the asset is missing
 * or empty.
 */
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;

/// <summary>
///xml资源文件
/// </summary>
public abstract class XmlResourceBinaryFile
{
    public void LoadFile(string path)
    {
        SingleInstance<ResourceManager>.instance.LoadXMLAsset(path, delegate(TextAsset asset)
        {
            if (asset == null || string.IsNullOrEmpty(asset.text))
            {
                DebugHelper.LogError(string.Format("没读取到文件{0}", path), DebugTypeEnum.Base);
            }
            else
            {
                Load(asset.text);
            }
        }, false);
    }


    protected abstract void Load(string xmlText);
}
