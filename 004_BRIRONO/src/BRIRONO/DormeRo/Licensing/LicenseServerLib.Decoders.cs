using System;

namespace BRIRONO.DormeRo.Licensing
{
    public partial class LicenseServerLib
    {
        #region Padded decoders
        /// <summary>
        /// Each decoder reverses the encoder of the same name (DPd reverses EPd, D2PdCrc32 reverses
        /// E2PdCrc32, ...). The input is left unchanged. A wrong key, a damaged message or a
        /// checksum that does not match the data throws CryptographicException.
        /// </summary>
        public static unsafe byte[] DPd(byte[] data)
        {
            VC();
            return Unpad(data, Module1.DecryptPadded);
        }

        public static unsafe byte[] DPdMd5(byte[] data)
        {
            VC();
            return Unpad(data, Module1.DecryptPaddedMd5);
        }

        public static unsafe byte[] DPdCrc32(byte[] data)
        {
            VC();
            return Unpad(data, Module1.DecryptPaddedCrc32);
        }

        public static unsafe byte[] D2Pd(byte[] data)
        {
            VC();
            return Unpad(data, Module1.Decrypt2Padded);
        }

        public static unsafe byte[] D2PdMd5(byte[] data)
        {
            VC();
            return Unpad(data, Module1.Decrypt2PaddedMd5);
        }

        public static unsafe byte[] D2PdCrc32(byte[] data)
        {
            VC();
            return Unpad(data, Module1.Decrypt2PaddedCrc32);
        }

        internal unsafe delegate int PaddedDecryptor(byte* data, int length);

        /// <summary>
        /// Decrypts a copy of data and returns the plain bytes, which run from the offset the
        /// decryptor returns to the end.
        /// </summary>
        internal static unsafe byte[] Unpad(byte[] data, PaddedDecryptor decrypt)
        {
            byte[] buf = (byte[])data.Clone();
            int start;

            using (ByteArrayPin pin = new ByteArrayPin())
            {
                start = decrypt(pin.Pin(buf), buf.Length);
            }

            byte[] result = new byte[buf.Length - start];
            Buffer.BlockCopy(buf, start, result, 0, result.Length);
            return result;
        }
        #endregion
    }
}
