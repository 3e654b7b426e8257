/*
 * RC4 stream cipher. The constructor runs key scheduling once to fill S, and Crypt XORs the
 * keystream into a byte range in place. Because the operation is an XOR, the same call with the
 * same key both encrypts and decrypts.
 */
using System;

/// <summary>
/// RC4流密码算法
/// </summary>
public class RC4
{
    /// <summary>
    /// Permutation of 0..255 built by the constructor; Crypt only ever reads a copy, so S stays
    /// fixed for the object's lifetime.
    /// </summary>
    private byte[] S = new byte[256];

    public RC4(byte[] key)
    {
        int keyLength = key.Length;
        byte[] T = new byte[256];

        for (int i = 0; i < 256; ++i)
        {
            S[i] = (byte)i;
            // The key repeats cyclically to fill 256 bytes; a 5-byte key gives T = k0..k4,k0..k4,…
            // and an empty key makes i % 0 throw DivideByZeroException.
            T[i] = key[i % keyLength];
        }

        int j = 0;
        for (int i = 0; i < 256; ++i)
        {
            j = ((j + S[i] + T[i]) % 256) & 0xFF;

            byte swapValue = S[i];
            S[i] = S[j];
            S[j] = swapValue;
        }
    }

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="pt">明文</param>
    /// <param name="start">加密数据起始索引</param>
    /// <param name="end">加密数据结束索引</param>
    /// <returns></returns>
    public void Crypt(ref byte[] pt, int start, int end)
    {
        if (pt.Length < 1)
            return;

        // Working on a copy means every call restarts the keystream at its first byte, whatever
        // start is. Two separate calls over halves of a buffer therefore give different output
        // than one call over the whole buffer.
        byte[] s = new byte[S.Length];
        Array.Copy(S, 0, s, 0, S.Length);

        // A negative end means up to the array's end, so Crypt(ref buf, 0, -1) processes all of
        // buf; otherwise end is exclusive.
        if (end < 0)
        {
            end = pt.Length;
        }

        int i = 0;
        int j = 0;
        for (int x = start; x < end; ++x)
        {
            i = (i + 1) % 256 & 0xFF;
            j = (j + s[i]) % 256 & 0xFF;

            //swap
            byte swapValue = s[i];
            s[i] = s[j];
            s[j] = swapValue;

            int t = (s[i] + s[j]) % 256 & 0xFF;
            int k = s[t];

            pt[x] = (byte)(k ^ pt[x]);
        }
    }
}
