using System;
using BRIRONO.NSIS.UtilLib;
using Xunit;

namespace KioskSuite.Tests.NsisUtilLib
{
    public class NsisUtilLibTests
    {
        [Fact]
        public void CustomHeaderNeedsSiteDirAndHeaderNames()
        {
            var iis = new IISUtils();
            // The same call is checked with each required argument emptied in turn, and the thrown
            // message names that parameter.
            Assert.Equal("Parameter 'WebSiteId' cannot be null or empty.", Assert.Throws<Exception>(() => iis.SetCustomHeaderOnVDir("", "kiosk", "X-Kiosk", "1")).Message);
            Assert.Equal("Parameter 'VDirName' cannot be null or empty.", Assert.Throws<Exception>(() => iis.SetCustomHeaderOnVDir("1", null, "X-Kiosk", "1")).Message);
            // With both the header name and the value empty, the reported error is about the name.
            Assert.Equal("Parameter 'HeaderName' cannot be null or empty.", Assert.Throws<Exception>(() => iis.SetCustomHeaderOnVDir("1", "kiosk", "", null)).Message);
        }
    }
}
