/*
 * Provides string, byte and Base64 encryption helpers and a check/response pair, all backed by
 * native routines on Module1. Each public entry point first calls VC, which walks the stack to the
 * first calling assembly outside this one and throws unless its public key token is one of two
 * fixed values. The string methods (…sB64) UTF-8 encode, call the byte-level method, then Base64
 * encode, or the reverse for decoding. The E/D pair and the E2/D2 pair frame data with an 8-byte
 * prefix. The …Pd methods size an output buffer from a random pad count before handing both
 * buffers to Module1.
 */
using System;
using System.Text;

namespace BRIRONO.DormeRo.Licensing
{
    public partial class LicenseServerLib
    {
        #region Encrypt/Decrypt string
        /// <summary>
        /// Builds a 40-character string from random bytes, remapping some values first. Bytes below
        /// 32 are raised by 32, then 39 and 0xAA are raised by one, and 0xFF becomes 0xFE. For
        /// example, 7 becomes 39 and then 40. Each byte becomes the char with the same code.
        /// </summary>
        public static unsafe string G()
        {
            byte[] bData = null;
            byte bTmp;

            VC();

            bData = new byte[40];
            // Module1 only receives the buffer through pin.Pin inside this using block, and the
            // pin object is disposed when the block ends.
            using (ByteArrayPin pin = new ByteArrayPin())
            {
                Module1.FillRandom(pin.Pin(bData), bData.Length);
            }

            int iLength;
            char[] chData;

            iLength = bData.Length;
            chData = new char[iLength];

            // The remapping is read-modify-read: bTmp is reloaded after the below-32 shift, so a
            // shifted value can still hit the switch.
            for (int i = 0; i < iLength; i++)
            {
                bTmp = bData[i];
                if (bTmp < 32)
                    bData[i] = (byte)(bTmp + 32);
                bTmp = bData[i];
                switch (bTmp)
                {
                    case 24:
                    case 39:
                    case 0xAA:
                        bData[i] = (byte)(bTmp + (byte)1);
                        break;
                }
                if (bData[i] == 0xFF)
                    bData[i] = 0xFE;
            }

            for (int i = 0; i < bData.Length; i++)
            {
                chData[i] = (char)bData[i];
            }

            return new string(chData);
        }

        /// <summary>
        /// Replaces data with a new array 8 bytes longer, with the input copied from offset 8. The
        /// 8 leading bytes are zero before Module1.Encrypt runs over the whole buffer. The caller's
        /// reference is swapped, and the original array is left as it was.
        /// </summary>
        public static unsafe void E(ref byte[] data)
        {
            VC();

            byte[] data2;

            data2 = data;

            int length, length2;
            length = data2.Length;
            length2 = length + 8;
            byte[] buf = new byte[length2];
            Buffer.BlockCopy(data2, 0, buf, 8, length);

            using (ByteArrayPin pin = new ByteArrayPin())
            {
                // The length passed is the framed length, not the caller's length, so the 8-byte
                // prefix is covered too.
                Module1.Encrypt(pin.Pin(buf), length2);
            }

            data = buf;
        }
        /// <summary>
        /// Decrypts in place over the whole array, then drops the first 8 bytes, the inverse
        /// framing of E. An input shorter than 8 bytes gives a negative size at the allocation, and
        /// that throws.
        /// </summary>
        public static unsafe void D(ref byte[] data)
        {
            VC();

            byte[] data2;
            data2 = data;
            using (ByteArrayPin pin = new ByteArrayPin())
            {
                Module1.Decrypt(pin.Pin(data2), data2.Length);
            }

            byte[] buf, mydata;
            mydata = data;
            buf = new byte[mydata.Length - 8];
            Buffer.BlockCopy(mydata, 8, buf, 0, buf.Length);

            data = buf;
        }
        /// <summary>
        /// VC inside E still finds the external caller, because VCGetCaller skips every frame
        /// belonging to this assembly, including this wrapper.
        /// </summary>
        public static string EsB64(string s)
        {
            byte[] bytes = null;
            bytes = new System.Text.UTF8Encoding().GetBytes(s);

            E(ref bytes);

            return Convert.ToBase64String(bytes);
        }

        public static string DsB64(string s)
        {
            byte[] bytes = null;
            // Throws FormatException if s is not valid Base64, before any decryption is attempted.
            bytes = Convert.FromBase64String(s);
            
            D(ref bytes);
            
            return new System.Text.UTF8Encoding().GetString(bytes);
        }

        /// <summary>
        /// The output is pad + data.Length + 10 bytes, where pad is chosen at random between minPd
        /// and maxPd inclusive. For example, 5 data bytes with pad 6 give 21 bytes. Both bounds are
        /// first capped at 255.
        /// </summary>
        public static unsafe byte[] EPd(byte[] data, int minPd, int maxPd)
        {
            VC();

            if (minPd > 255)
                minPd = 255;
            if (maxPd > 255)
                maxPd = 255;

            Random r;
            r = new Random();
            // Random.Next's upper bound is exclusive, hence the + 1. If minPd ends up greater than
            // maxPd after capping, this throws ArgumentOutOfRangeException. A fresh Random is
            // created on every call.
            maxPd = r.Next(minPd, maxPd + 1);

            byte[] sData;
            int length;
            length = maxPd + data.Length + 10;
            sData = new byte[length];

            using (ByteArrayPin dataPin = new ByteArrayPin())
            using (ByteArrayPin sDataPin = new ByteArrayPin())
            {
                // Module1 receives both the input and the preallocated output with their lengths,
                // and the output is returned as sized here.
                Module1.EncryptPadded(dataPin.Pin(data), data.Length, sDataPin.Pin(sData), length);
            }

            return sData;
        }

        public static string EsPdB64(string s, int minPd, int maxPd)
        {
            byte[] bytes = new System.Text.UTF8Encoding().GetBytes(s);
            byte[] newBytes;
            
            // The pad range is passed through unchanged, so the cap at 255 and the random choice
            // happen in EPd.
            newBytes = EPd(bytes, minPd, maxPd);
            
            return Convert.ToBase64String(newBytes);
        }

        public static string DsPdB64(string s)
        {
            byte[] bytes = Convert.FromBase64String(s);
            byte[] newBytes;
            
            newBytes = DPd(bytes);
            
            return new System.Text.UTF8Encoding().GetString(newBytes);
        }

        /// <summary>
        /// Same sizing as EPd, but with 26 fixed extra bytes instead of 10: 5 data bytes with pad 6
        /// give 37.
        /// </summary>
        public static unsafe byte[] EPdMd5(byte[] data, int minPd, int maxPd)
        {
            VC();

            if (minPd > 255)
                minPd = 255;
            if (maxPd > 255)
                maxPd = 255;

            Random r;
            r = new Random();
            maxPd = r.Next(minPd, maxPd + 1);

            byte[] sData;
            int length;
            length = maxPd + data.Length + 26;
            sData = new byte[length];

            using (ByteArrayPin dataPin = new ByteArrayPin())
            using (ByteArrayPin sDataPin = new ByteArrayPin())
            {
                Module1.EncryptPaddedMd5(dataPin.Pin(data), data.Length, sDataPin.Pin(sData), length);
            }

            return sData;
        }

        public static string EsPdMd5B64(string s, int minPd, int maxPd)
        {
            byte[] bytes = new System.Text.UTF8Encoding().GetBytes(s);
            byte[] newBytes;
            
            newBytes = EPdMd5(bytes, minPd, maxPd);
            
            return Convert.ToBase64String(newBytes);
        }

        public static string DsPdMd5B64(string s)
        {
            byte[] bytes = Convert.FromBase64String(s);
            byte[] newBytes;
            
            newBytes = DPdMd5(bytes);
            
            return new System.Text.UTF8Encoding().GetString(newBytes);
        }

        /// <summary>
        /// Same sizing as EPd, but with 14 fixed extra bytes instead of 10: 5 data bytes with pad 6
        /// give 25.
        /// </summary>
        public static unsafe byte[] EPdCrc32(byte[] data, int minPd, int maxPd)
        {
            VC();

            if (minPd > 255)
                minPd = 255;
            if (maxPd > 255)
                maxPd = 255;

            Random r;
            r = new Random();
            maxPd = r.Next(minPd, maxPd + 1);

            byte[] sData;
            int length;
            length = maxPd + data.Length + 14;
            sData = new byte[length];

            using (ByteArrayPin dataPin = new ByteArrayPin())
            using (ByteArrayPin sDataPin = new ByteArrayPin())
            {
                Module1.EncryptPaddedCrc32(dataPin.Pin(data), data.Length, sDataPin.Pin(sData), length);
            }

            return sData;
        }

        public static string EsPdCrc32B64(string s, int minPd, int maxPd)
        {
            byte[] bytes = new System.Text.UTF8Encoding().GetBytes(s);
            byte[] newBytes;
            
            newBytes = EPdCrc32(bytes, minPd, maxPd);
            
            return Convert.ToBase64String(newBytes);
        }

        public static string DsPdCrc32B64(string s)
        {
            byte[] bytes = Convert.FromBase64String(s);
            byte[] newBytes;
            
            newBytes = DPdCrc32(bytes);
            
            return new System.Text.UTF8Encoding().GetString(newBytes);
        }

        /// <summary>
        /// Same 8-byte framing as E, but run through Module1.Encrypt2. Output from E and E2 is
        /// produced by different native routines, so each must be paired with its own decoder.
        /// </summary>
        public static unsafe void E2(ref byte[] data)
        {
            VC();

            byte[] data2;

            data2 = data;

            int length, length2;
            length = data2.Length;
            length2 = length + 8;
            byte[] buf = new byte[length2];
            Buffer.BlockCopy(data2, 0, buf, 8, length);

            using (ByteArrayPin pin = new ByteArrayPin())
            {
                Module1.Encrypt2(pin.Pin(buf), length2);
            }

            data = buf;
        }
        /// <summary>
        /// Mirror of D for the Encrypt2 family: decrypt the whole array in place, then strip the
        /// first 8 bytes.
        /// </summary>
        public static unsafe void D2(ref byte[] data)
        {
            VC();

            byte[] data2;
            data2 = data;
            using (ByteArrayPin pin = new ByteArrayPin())
            {
                Module1.Decrypt2(pin.Pin(data2), data2.Length);
            }

            byte[] buf, mydata;
            mydata = data;
            buf = new byte[mydata.Length - 8];
            Buffer.BlockCopy(mydata, 8, buf, 0, buf.Length);

            data = buf;
        }
        public static string E2sB64(string s)
        {
            byte[] bytes = null;
            bytes = new System.Text.UTF8Encoding().GetBytes(s);

            E2(ref bytes);

            return Convert.ToBase64String(bytes);
        }

        public static string D2sB64(string s)
        {
            byte[] bytes = null;
            bytes = Convert.FromBase64String(s);

            D2(ref bytes);

            return new System.Text.UTF8Encoding().GetString(bytes);
        }

        /// <summary>
        /// Sized exactly like EPd (pad + length + 10), but encrypted through
        /// Module1.Encrypt2Padded.
        /// </summary>
        public static unsafe byte[] E2Pd(byte[] data, int minPd, int maxPd)
        {
            VC();

            if (minPd > 255)
                minPd = 255;
            if (maxPd > 255)
                maxPd = 255;

            Random r;
            r = new Random();
            maxPd = r.Next(minPd, maxPd + 1);

            byte[] sData;
            int length;
            length = maxPd + data.Length + 10;
            sData = new byte[length];

            using (ByteArrayPin dataPin = new ByteArrayPin())
            using (ByteArrayPin sDataPin = new ByteArrayPin())
            {
                Module1.Encrypt2Padded(dataPin.Pin(data), data.Length, sDataPin.Pin(sData), length);
            }

            return sData;
        }

        public static string E2sPdB64(string s, int minPd, int maxPd)
        {
            byte[] bytes = new System.Text.UTF8Encoding().GetBytes(s);
            byte[] newBytes;

            newBytes = E2Pd(bytes, minPd, maxPd);

            return Convert.ToBase64String(newBytes);
        }

        public static string D2sPdB64(string s)
        {
            byte[] bytes = Convert.FromBase64String(s);
            byte[] newBytes;

            newBytes = D2Pd(bytes);

            return new System.Text.UTF8Encoding().GetString(newBytes);
        }

        /// <summary>
        /// Sized like EPdMd5 (pad + length + 26) and passed to Module1.Encrypt2PaddedMd5.
        /// </summary>
        public static unsafe byte[] E2PdMd5(byte[] data, int minPd, int maxPd)
        {
            VC();

            if (minPd > 255)
                minPd = 255;
            if (maxPd > 255)
                maxPd = 255;

            Random r;
            r = new Random();
            maxPd = r.Next(minPd, maxPd + 1);

            byte[] sData;
            int length;
            length = maxPd + data.Length + 26;
            sData = new byte[length];

            using (ByteArrayPin dataPin = new ByteArrayPin())
            using (ByteArrayPin sDataPin = new ByteArrayPin())
            {
                Module1.Encrypt2PaddedMd5(dataPin.Pin(data), data.Length, sDataPin.Pin(sData), length);
            }

            return sData;
        }

        public static string E2sPdMd5B64(string s, int minPd, int maxPd)
        {
            byte[] bytes = new System.Text.UTF8Encoding().GetBytes(s);
            byte[] newBytes;

            newBytes = E2PdMd5(bytes, minPd, maxPd);

            return Convert.ToBase64String(newBytes);
        }

        public static string D2sPdMd5B64(string s)
        {
            byte[] bytes = Convert.FromBase64String(s);
            byte[] newBytes;

            newBytes = D2PdMd5(bytes);

            return new System.Text.UTF8Encoding().GetString(newBytes);
        }

        /// <summary>
        /// Sized like EPdCrc32 (pad + length + 14) and passed to Module1.Encrypt2PaddedCrc32.
        /// </summary>
        public static unsafe byte[] E2PdCrc32(byte[] data, int minPd, int maxPd)
        {
            VC();

            if (minPd > 255)
                minPd = 255;
            if (maxPd > 255)
                maxPd = 255;

            Random r;
            r = new Random();
            maxPd = r.Next(minPd, maxPd + 1);

            byte[] sData;
            int length;
            length = maxPd + data.Length + 14;
            sData = new byte[length];

            using (ByteArrayPin dataPin = new ByteArrayPin())
            using (ByteArrayPin sDataPin = new ByteArrayPin())
            {
                Module1.Encrypt2PaddedCrc32(dataPin.Pin(data), data.Length, sDataPin.Pin(sData), length);
            }

            return sData;
        }

        public static string E2sPdCrc32B64(string s, int minPd, int maxPd)
        {
            byte[] bytes = new System.Text.UTF8Encoding().GetBytes(s);
            byte[] newBytes;

            newBytes = E2PdCrc32(bytes, minPd, maxPd);

            return Convert.ToBase64String(newBytes);
        }

        public static string D2sPdCrc32B64(string s)
        {
            byte[] bytes = Convert.FromBase64String(s);
            byte[] newBytes;

            newBytes = D2PdCrc32(bytes);

            return new System.Text.UTF8Encoding().GetString(newBytes);
        }
        #endregion

        #region Add Check
        /// <summary>
        /// Returns a six-digit value from 4 cryptographic random bytes.
        /// </summary>
        public static int C()
        {
            VC();

            System.Security.Cryptography.RNGCryptoServiceProvider r = new System.Security.Cryptography.RNGCryptoServiceProvider();
            byte[] RandNumber = new byte[4];
            r.GetBytes(RandNumber);
            // The modulus is 900000 and the offset is 100000, so the result spans 100000 to
            // 999999. For example, a raw value of 1,000,000 gives 100000 + 100000 = 200000. The
            // sum always fits in an int.
            return Convert.ToInt32(BitConverter.ToUInt32(RandNumber, 0) % (999999 - 100000 + 1) + 100000);
        }

        /// <summary>
        /// The bool result is marshalled as a single byte. The verdict itself comes entirely from
        /// Module1.CheckResponse.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool CR(int check, int response)
        {
            VC();

            return Module1.CheckResponse(check, response);
        }
        #endregion

        /// <summary>
        /// NoInlining keeps this method and VC as real stack frames, which the fixed starting index
        /// below depends on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Reflection.Assembly VCGetCaller()
        {
            int i;
            System.Diagnostics.StackFrame[] stackFrames;
            System.Reflection.Assembly thisAsm, curAsm;

            // Frame 0 is this method, frame 1 is VC, and frame 2 is the public method that called
            // VC, so the scan starts at frame 3.
            stackFrames = new System.Diagnostics.StackTrace().GetFrames();
            thisAsm = System.Reflection.Assembly.GetExecutingAssembly();

            for (i = 3; i < stackFrames.Length; i++)
            { 
                // Frames from this assembly, such as the Base64 wrappers, are skipped, and the
                // first assembly outside this one is returned. A frame with no declaring type
                // throws here, and VC turns that into its own failure.
                curAsm = stackFrames[i].GetMethod().DeclaringType.Assembly;
		if (curAsm != thisAsm)
                    return curAsm;
            }
            // Reached when every remaining frame belongs to this assembly.
            throw new Exception();
        }

        /// <summary>
        /// Returns normally only when the calling assembly's public key token is exactly 8 bytes
        /// and matches one of two hard-coded tokens. Any other outcome, including exceptions from
        /// the stack walk or an unsigned caller, ends in Exception("VF").
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void VC()
        {
            byte[] myKey;
            System.Reflection.Assembly curAsm;

            try
            {
                curAsm = VCGetCaller();
		myKey = curAsm.GetName().GetPublicKeyToken();
                // An assembly without a strong name yields an empty token, so it fails here.
                if (myKey.Length != 8)
                    throw new Exception();
                if ((myKey[0] == 0x0E && myKey[1] == 0x2B && myKey[2] == 0x85 && myKey[3] == 0x89 && myKey[4] == 0xFD && myKey[5] == 0xCB && myKey[6] == 0x48 && myKey[7] == 0x10) ||
                    (myKey[0] == 0x77 && myKey[1] == 0x62 && myKey[2] == 0x33 && myKey[3] == 0xCF && myKey[4] == 0x22 && myKey[5] == 0x1F && myKey[6] == 0xFE && myKey[7] == 0xDF))
                    return;
            }
            catch (Exception) { }
            // Reached both on a token mismatch and on any exception swallowed above, so callers
            // see a single error type.
            throw new Exception("VF");
        }
    }
}
