// The native half of this library, which was a mixed-mode assembly, is not in the sources. This
// is the project's own logic for it, written anew in C# from the callers in LicenseServerLib:
// AES-256 in 8-bit CFB mode (length kept, in place), one key per cipher, and a padded message form
// that carries a checksum of the plain text. It does not reproduce the original ciphers.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

internal static unsafe class Module1
{
    private static readonly byte[] key1 = MakeKey("BRIRONO licence-server cipher 1");
    private static readonly byte[] key2 = MakeKey("BRIRONO licence-server cipher 2");
    private static readonly RandomNumberGenerator rng = new RNGCryptoServiceProvider();

    internal static void FillRandom(byte* p, int n)
    {
        byte[] buf = new byte[n];
        lock (rng)
            rng.GetBytes(buf);
        Marshal.Copy(buf, 0, (IntPtr)p, n);
    }

    internal static void Encrypt(byte* p, int n) { Crypt(key1, p, n, true); }
    internal static void Decrypt(byte* p, int n) { Crypt(key1, p, n, false); }
    internal static void Encrypt2(byte* p, int n) { Crypt(key2, p, n, true); }
    internal static void Decrypt2(byte* p, int n) { Crypt(key2, p, n, false); }

    internal static void EncryptPadded(byte* src, int srcLen, byte* dst, int dstLen) { Pad(key1, 0, src, srcLen, dst, dstLen); }
    internal static void EncryptPaddedMd5(byte* src, int srcLen, byte* dst, int dstLen) { Pad(key1, 16, src, srcLen, dst, dstLen); }
    internal static void EncryptPaddedCrc32(byte* src, int srcLen, byte* dst, int dstLen) { Pad(key1, 4, src, srcLen, dst, dstLen); }
    internal static void Encrypt2Padded(byte* src, int srcLen, byte* dst, int dstLen) { Pad(key2, 0, src, srcLen, dst, dstLen); }
    internal static void Encrypt2PaddedMd5(byte* src, int srcLen, byte* dst, int dstLen) { Pad(key2, 16, src, srcLen, dst, dstLen); }
    internal static void Encrypt2PaddedCrc32(byte* src, int srcLen, byte* dst, int dstLen) { Pad(key2, 4, src, srcLen, dst, dstLen); }

    // The decoders' half: decrypt in place and return the offset of the plain data.
    internal static int DecryptPadded(byte* p, int n) { return Unpad(key1, 0, p, n); }
    internal static int DecryptPaddedMd5(byte* p, int n) { return Unpad(key1, 16, p, n); }
    internal static int DecryptPaddedCrc32(byte* p, int n) { return Unpad(key1, 4, p, n); }
    internal static int Decrypt2Padded(byte* p, int n) { return Unpad(key2, 0, p, n); }
    internal static int Decrypt2PaddedMd5(byte* p, int n) { return Unpad(key2, 16, p, n); }
    internal static int Decrypt2PaddedCrc32(byte* p, int n) { return Unpad(key2, 4, p, n); }

    /// <summary>
    /// Checks the answer to a challenge from LicenseServerLib.C. The answer's algorithm is not in
    /// the sources, so every response is refused.
    /// </summary>
    internal static bool CheckResponse(int check, int response)
    {
        return false;
    }

    private static byte[] MakeKey(string label)
    {
        using (SHA256 sha = SHA256.Create())
            return sha.ComputeHash(Encoding.UTF8.GetBytes(label));
    }

    private static void Crypt(byte[] key, byte* p, int n, bool encrypt)
    {
        byte[] buf = new byte[n];
        Marshal.Copy((IntPtr)p, buf, 0, n);
        using (RijndaelManaged aes = new RijndaelManaged { Mode = CipherMode.CFB, FeedbackSize = 8, Padding = PaddingMode.None, Key = key, IV = new byte[16] })
        using (ICryptoTransform t = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
            buf = t.TransformFinalBlock(buf, 0, n);
        Marshal.Copy(buf, 0, (IntPtr)p, n);
    }

    // Padded layout before encryption: 8 random bytes, the padding length (2 bytes, little-endian),
    // the checksum of the data (none, 16-byte MD5 or 4-byte CRC32), the random padding, the data.
    // The random leading bytes make every message differ, even for the same data.
    private static void Pad(byte[] key, int sumLen, byte* src, int srcLen, byte* dst, int dstLen)
    {
        int pad = dstLen - srcLen - 10 - sumLen;
        if (pad < 0 || pad > 0xFFFF)
            throw new ArgumentOutOfRangeException("dstLen");
        FillRandom(dst, dstLen);
        dst[8] = (byte)pad;
        dst[9] = (byte)(pad >> 8);
        Marshal.Copy(Sum(sumLen, src, srcLen), 0, (IntPtr)(dst + 10), sumLen);
        Buffer.MemoryCopy(src, dst + dstLen - srcLen, srcLen, srcLen);
        Crypt(key, dst, dstLen, true);
    }

    private static int Unpad(byte[] key, int sumLen, byte* p, int n)
    {
        Crypt(key, p, n, false);
        int start = n < 10 ? -1 : 10 + sumLen + (p[8] | p[9] << 8);
        if (start < 0 || start > n)
            throw new CryptographicException("The padded message is damaged.");
        byte[] sum = Sum(sumLen, p + start, n - start);
        for (int i = 0; i < sumLen; i++)
            if (p[10 + i] != sum[i])
                throw new CryptographicException("The checksum does not match the data.");
        return start;
    }

    private static byte[] Sum(int sumLen, byte* p, int n)
    {
        byte[] data = new byte[n];
        Marshal.Copy((IntPtr)p, data, 0, n);
        if (sumLen == 16)
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(data);
        if (sumLen == 4)
            return BitConverter.GetBytes(Crc32(data));
        return new byte[0];
    }

    private static uint Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
                crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
        }
        return ~crc;
    }
}
