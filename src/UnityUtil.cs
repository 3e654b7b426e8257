/*
 * Hashes a string with MD5 and returns the hash as lowercase hex, which LoadAssetBundleMgr uses as
 * a cache file name.
 */
using UnityEngine;
using System.Text;
using DG.Tweening;
using UnityEngine.EventSystems;

public class UnityUtil
{
    public static string MD5Encrypt(string str)
    {
        System.Security.Cryptography.MD5CryptoServiceProvider md5Provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
        // The text is encoded as GB2312 before hashing. Each of the 16 hash bytes then becomes two
        // hex digits, giving 32 characters.
        byte[] result = md5Provider.ComputeHash(System.Text.Encoding.GetEncoding("gb2312").GetBytes(str));
        System.Text.StringBuilder b = new System.Text.StringBuilder();
        foreach (byte by in result)
        {
            b.Append(by.ToString("x2"));
        }
        return b.ToString();
    }
}
