using System;
using System.Reflection;
using BRIRONO.DormeRo.Licensing;
using Xunit;

namespace KioskSuite.Tests.BRIRONO
{
    public class LicenseServerLibTests
    {
        [Fact]
        public void EveryPublicEntryRefusesThisCaller()
        {
            byte[] b = new byte[16];
            // Valid base64 (24 characters, a multiple of 4), so the decoding forms get past
            // decoding to the check.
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
            // Counts every public static method, overloads included, so a new public entry fails
            // this test until it is added to the list.
            Assert.Equal(typeof(LicenseServerLib).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Length, calls.Length);
            // Any exception type is accepted; only its message must be "VF".
            foreach (Action call in calls)
                Assert.Equal("VF", Assert.ThrowsAny<Exception>(call).Message);
            // the base64 forms read their argument before the check
            Assert.Throws<FormatException>(() => LicenseServerLib.DsB64("not base64!"));
        }
    }
}
