using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using BRIRONO.DormeRo.Licensing;
using Xunit;

namespace KioskSuite.Tests.BRIRONO
{
    public unsafe class LicenseServerLibTests
    {
        delegate void InPlace(byte* p, int n);
        delegate void PaddedEncryptor(byte* src, int srcLen, byte* dst, int dstLen);

        // Module1 is named through reflection: Dormero's host stand-in has an internal global Module1 too.
        static T M1<T>(string name) where T : Delegate
        {
            return (T)Delegate.CreateDelegate(typeof(T), typeof(LicenseServerLib).Assembly.GetType("Module1", true), name);
        }

        static readonly byte[] Plain = Encoding.UTF8.GetBytes("{\"iCompanyID\":42,\"LicenseCount\":3}");

        [Fact]
        public void EveryPublicEntryRefusesThisCaller()
        {
            byte[] b = new byte[16];
            string s = "AAAAAAAAAAAAAAAAAAAAAAAA";
            Action[] calls =
            {
                () => LicenseServerLib.G(), () => LicenseServerLib.C(), () => LicenseServerLib.CR(1, 1),
                () => LicenseServerLib.E(ref b), () => LicenseServerLib.D(ref b),
                () => LicenseServerLib.E2(ref b), () => LicenseServerLib.D2(ref b),
                () => LicenseServerLib.EsB64("x"), () => LicenseServerLib.DsB64(s),
                () => LicenseServerLib.E2sB64("x"), () => LicenseServerLib.D2sB64(s),
                () => LicenseServerLib.EPd(b, 1, 2), () => LicenseServerLib.DPd(b),
                () => LicenseServerLib.EsPdB64("x", 1, 2), () => LicenseServerLib.DsPdB64(s),
                () => LicenseServerLib.EPdMd5(b, 1, 2), () => LicenseServerLib.DPdMd5(b),
                () => LicenseServerLib.EsPdMd5B64("x", 1, 2), () => LicenseServerLib.DsPdMd5B64(s),
                () => LicenseServerLib.EPdCrc32(b, 1, 2), () => LicenseServerLib.DPdCrc32(b),
                () => LicenseServerLib.EsPdCrc32B64("x", 1, 2), () => LicenseServerLib.DsPdCrc32B64(s),
                () => LicenseServerLib.E2Pd(b, 1, 2), () => LicenseServerLib.D2Pd(b),
                () => LicenseServerLib.E2sPdB64("x", 1, 2), () => LicenseServerLib.D2sPdB64(s),
                () => LicenseServerLib.E2PdMd5(b, 1, 2), () => LicenseServerLib.D2PdMd5(b),
                () => LicenseServerLib.E2sPdMd5B64("x", 1, 2), () => LicenseServerLib.D2sPdMd5B64(s),
                () => LicenseServerLib.E2PdCrc32(b, 1, 2), () => LicenseServerLib.D2PdCrc32(b),
                () => LicenseServerLib.E2sPdCrc32B64("x", 1, 2), () => LicenseServerLib.D2sPdCrc32B64(s),
            };
            Assert.Equal(typeof(LicenseServerLib).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Length, calls.Length);
            foreach (Action call in calls)
                Assert.Equal("VF", Assert.ThrowsAny<Exception>(call).Message);
        }

        static byte[] Run(byte[] data, InPlace cipher)
        {
            byte[] copy = (byte[])data.Clone();
            using (ByteArrayPin pin = new ByteArrayPin())
                cipher(pin.Pin(copy), copy.Length);
            return copy;
        }

        [Fact]
        public void CiphersRoundTripAndEachReadsOnlyItsOwn()
        {
            byte[] buf = new byte[8 + Plain.Length]; // E's layout: 8 zero bytes, then the data
            Buffer.BlockCopy(Plain, 0, buf, 8, Plain.Length);
            byte[] one = Run(buf, M1<InPlace>("Encrypt")), two = Run(buf, M1<InPlace>("Encrypt2"));
            Assert.NotEqual(buf, one);
            Assert.NotEqual(one, two);
            Assert.Equal(buf, Run(one, M1<InPlace>("Decrypt")));
            Assert.Equal(buf, Run(two, M1<InPlace>("Decrypt2")));
            Assert.NotEqual(buf, Run(two, M1<InPlace>("Decrypt")));
        }

        [Theory]
        [InlineData("Padded", 0)] [InlineData("PaddedMd5", 16)] [InlineData("PaddedCrc32", 4)]
        [InlineData("2Padded", 0)] [InlineData("2PaddedMd5", 16)] [InlineData("2PaddedCrc32", 4)]
        public void PaddedFormsRoundTripAndCheckTheirSum(string form, int sum)
        {
            var enc = M1<PaddedEncryptor>("Encrypt" + form);
            var dec = M1<LicenseServerLib.PaddedDecryptor>("Decrypt" + form);
            byte[] msg = new byte[Plain.Length + 10 + sum + 20]; // as EPd sizes it, with a padding of 20
            using (ByteArrayPin src = new ByteArrayPin())
            using (ByteArrayPin dst = new ByteArrayPin())
                enc(src.Pin(Plain), Plain.Length, dst.Pin(msg), msg.Length);
            Assert.Equal(Plain, LicenseServerLib.Unpad(msg, dec));

            msg[msg.Length - 1] ^= 1; // changes the last plain byte only
            if (sum == 0)
                Assert.NotEqual(Plain, LicenseServerLib.Unpad(msg, dec));
            else
                Assert.Throws<CryptographicException>(() => LicenseServerLib.Unpad(msg, dec));
        }

        [Fact]
        public void CheckResponseRefuses()
        {
            Assert.False(M1<Func<int, int, bool>>("CheckResponse")(123456, 123456));
        }
    }
}
