using System;
using System.Reflection;
using System.ServiceProcess;
using CS_Utility_Lib;
using Microsoft.Win32;
using Xunit;

namespace KioskSuite.Tests.CSUtilityLib
{
    /// <summary>Needs a writable Mono registry (build.sh points MONO_REGISTRY_PATH at .run/registry).</summary>
    public class RegistryServiceTests
    {
        [Fact]
        public void KeysAreCreatedAndOpenedInThe32BitView()
        {
            const string name = @"SOFTWARE\KioskSuiteTests\RegistryUtils";
            using (RegistryKey created = RegistryUtils.CreateRegKey(RegistryHive.LocalMachine, name, false))
                created.SetValue("Answer", 42);
            using (RegistryKey opened = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, name, false, false))
            {
                Assert.Equal(42, opened.GetValue("Answer"));
                Assert.Throws<UnauthorizedAccessException>(() => opened.SetValue("Answer", 1));
            }
            Assert.Null(RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, name + @"\Missing", false, false));
        }

        /// <summary>
        /// Mono's ServiceController asks a service manager it does not have for ServiceName, so the
        /// name is filled in here as Windows' lookup would; StartType itself then runs as written.
        /// </summary>
        static ServiceControllerEx Service(string name)
        {
            var svc = new ServiceControllerEx(name);
            typeof(ServiceController).GetField("_serviceName", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(svc, name);
            return svc;
        }

        [Fact]
        public void ServiceStartTypeIsTheServiceKeysStartValue()
        {
            const string key = @"SYSTEM\CurrentControlSet\Services\kiosksuitetestsvc";
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
                k.SetValue("Start", 3);
            var svc = Service("kiosksuitetestsvc");
            Assert.Equal(ServiceStartType.Manual, svc.StartType);
            svc.StartType = ServiceStartType.Disabled;
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
                Assert.Equal(4, k.GetValue("Start"));
            Assert.Throws<ServiceException>(() => Service("kiosksuitenosuchsvc").StartType);
        }
    }
}
