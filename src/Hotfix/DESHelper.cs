/*
 * Static DES helpers over System.Security.Cryptography. Encrypt and Decrypt each run one
 * TransformFinalBlock over the whole buffer with a key and IV from the caller. CreateKey and
 * CreateIV return freshly generated random values for that key and IV. Decrypt only restores the
 * data when given the same key and IV that Encrypt used; HotfixHelper gets them from RSAHelper.
 */
using System.Security.Cryptography;

namespace Hotfix
{
    public static class DESHelper
    {
        public static byte[] Encrypt(byte[] data, byte[] key, byte[] keyIV)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = key;
            des.IV = keyIV;

            // The provider's default mode and padding apply, so output is padded to a multiple of
            // the 8-byte DES block, and Decrypt must see that same padded length.
            ICryptoTransform ct = des.CreateEncryptor(key, keyIV);
            byte[] buffer = ct.TransformFinalBlock(data, 0, data.Length);

            return buffer;
        }

        public static byte[] Decrypt(byte[] data, byte[] key, byte[] keyIV)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = key;
            des.IV = keyIV;

            ICryptoTransform ct = des.CreateDecryptor(key, keyIV);//创建DES解码转换连接
            byte[] buffer = ct.TransformFinalBlock(data, 0, data.Length);//使用DES解码连接解码

            return buffer;
        }

        static public byte[] CreateKey()
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.GenerateKey();

            return des.Key;
        }

        static public byte[] CreateIV()
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.GenerateIV();

            return des.IV;
        }
    }
}
