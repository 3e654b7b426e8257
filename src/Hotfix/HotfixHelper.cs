/*
 * Loads an optional patch at startup. It reads HF_Bundle from the streaming assets folder as JSON,
 * RSA-decrypts the key and IV, and DES-decrypts field c into JSON. It parses that JSON into a
 * HotfixBundle and runs its script in the LuaManager Lua environment. Every failure is logged and
 * swallowed, and onCompleted runs in every case, so a missing or broken file never blocks the
 * caller.
 */
using System;
using LitJson;
using System.Text;

using System.IO;
using UnityEngine;
using Util;

namespace Hotfix
{
    public static class HotfixHelper
    {
        public static void LoadHotfix(System.Action onCompleted)
        {
            string assetUrl = Application.streamingAssetsPath + "/HF_Bundle";
            HotfixBundle bundle = null;
            // Set only after the whole read, decrypt and parse chain has succeeded, so the script
            // never runs for a partly built bundle.
            bool parsed = false;
            try
            {
                string assetJson = File.ReadAllText(assetUrl);
                HotfixAssetBundle assetBundle = JsonMapper.ToObject<HotfixAssetBundle>(assetJson);

                //先通过RSA算出Key与Key_IV
                byte[] key = RSAHelper.Decrypt(assetBundle.a);
                byte[] keyIV = RSAHelper.Decrypt(assetBundle.b);

                // Field c is Base64 text, while a and b are handed to RSAHelper as Base64 strings,
                // since RSAHelper.Decrypt does its own decoding.
                byte[] originalStr = Convert.FromBase64String(assetBundle.c);

                //DES解码Hotfix数据
                byte[] hotfixBytes = DESHelper.Decrypt(originalStr, key, keyIV);
                // Encoding.Default depends on the platform, so the packed JSON has to be in the
                // encoding that this default reads.
                string hotfixJson = Encoding.Default.GetString(hotfixBytes);
                bundle = LitJson.JsonMapper.ToObject<HotfixBundle>(hotfixJson);
                parsed = true;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                Debug.Log("HotfixBundle解析失败，暂无补丁或命名错误，跳过hotfix");
            }

            if (parsed)
            {
                try
                {
                    //在LuaManager中跑Lua代码
                    BaseManager<LuaManager>.instance.GetLuaEnv().DoString(bundle.hotfixScript);
                    Debug.Log("Hotfix加载成功");
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    Debug.LogError("HotfixBundle执行失败，检查脚本内容");
                }
            }

            // Reached whether loading succeeded, was skipped, or the script threw.
            if (onCompleted != null)
                onCompleted.Invoke();
        }
    }
}
