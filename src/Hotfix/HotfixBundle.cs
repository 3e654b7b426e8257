/*
 * Serializable data shapes for the patch file: HotfixAssetBundle is the JSON read from disk, and
 * HotfixBundle is the JSON recovered after decryption, which carries the Lua script.
 */
using System;

namespace Hotfix
{
    [System.Serializable]
    public class HotfixBundle
    {
        /// <summary>
        /// 补丁Lua脚本
        /// </summary>
        public string hotfixScript = string.Empty;
    }

    [System.Serializable]
    public class HotfixAssetBundle
    {
        /// <summary>
        /// Base64后的Key
        /// </summary>
        public string a;
        /// <summary>
        /// Base64后的Key_IV
        /// </summary>
        public string b;
        /// <summary>
        /// Base64后的hotfix加密后数据
        /// </summary>
        public string c;
    }
}
