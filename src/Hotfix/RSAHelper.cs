/*
 * RSA wrapper around a named key container. Both methods build CspParameters with the same
 * container name, so RSACryptoServiceProvider loads the same key pair each time. Encrypt returns
 * Base64 ciphertext and Decrypt takes Base64 back to bytes.
 */
using System;

using System.Security.Cryptography;

namespace Hotfix
{
    public static class RSAHelper
    {
        /// <summary>
        /// Shared static field that is overwritten on every call; no value from one call is used by
        /// the next.
        /// </summary>
        static CspParameters cspParam;

        public static string Encrypt(byte[] data)
        {
            string str = string.Empty;
            cspParam = new CspParameters();
            cspParam.KeyContainerName = "jmsht2017";
            using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(cspParam))
            {
                // false selects PKCS#1 v1.5 padding instead of OAEP, and Decrypt passes the same
                // flag so the two match.
                byte[] value = RSA.Encrypt(data, false);
                str = Convert.ToBase64String(value);
            }
            return str;
        }

        public static byte[] Decrypt(string content)
        {
            byte[] res = null;
            cspParam = new CspParameters();
            cspParam.KeyContainerName = "jmsht2017";
            using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(cspParam))
            {
                byte[] temp = Convert.FromBase64String(content);
                res = RSA.Decrypt(temp, false);
            }
            return res;
        }
    }
}
