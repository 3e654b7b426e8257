/*
 * Base class for data read from a binary TextAsset. LoadFile loads the asset at m_path through
 * ResourceManager, then hands its bytes to the subclass's Load on a thread-pool thread.
 */
using System.IO;
using UnityEngine;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;
using Util.Thread;

namespace Util
{
    public abstract class ResourceBinaryFile
    {
        protected string m_path = string.Empty;

        public void LoadFile()
        {
            // Subclasses must set m_path before calling LoadFile. A missing asset is logged and
            // nothing is parsed.
            ResourceManager.instance.LoadTextAsset(m_path, delegate (TextAsset asset)
            {
                if (asset == null)
                {
                    DebugHelper.LogError("asset is null when load text Asset , path is " + m_path, DebugTypeEnum.Base);
                    return;
                }
                byte[] data = asset.bytes;
                // asset.bytes is read in the callback. Load then runs on a pool thread, where most
                // Unity APIs cannot be called.
                ThreadPoolManager.instance.AddUserWork(delegate
                {
                    MemoryStream msstream = new MemoryStream(data);
                    BinaryReader reader = new BinaryReader(msstream);
                    Load(reader);
                    reader.Close();
                    msstream.Close();
                });
            }, false);
        }
        protected abstract void Save(BinaryWriter writer);

        protected abstract void Load(BinaryReader reader);
    }
}
