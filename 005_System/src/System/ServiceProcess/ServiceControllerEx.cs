/*
 * Adds a start type property to ServiceController that reads and writes the service's Start value
 * in the registry of the local or a remote computer, as named by MachineName and ServiceName. Any
 * failure in either direction is rethrown as ServiceException carrying only the message text.
 */
using System;
using System.ServiceProcess;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public class ServiceControllerEx : System.ServiceProcess.ServiceController
    {
        public ServiceControllerEx(string name) : base(name) { }
        public ServiceControllerEx() : base() { }
        public ServiceControllerEx(string name, string machineName) : base(name, machineName) { }

        public ServiceStartType StartType
        {
            get
            {
                try
                {
                    // HKEY_LOCAL_MACHINE is opened on the computer named by MachineName, and
                    // the subkey is named by ServiceName.
                    using (RegistryKey rkBase = this.MachineName == "." ? Registry.LocalMachine : RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, this.MachineName))
                    using (RegistryKey rkService = rkBase.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + this.ServiceName))
                    {
                        // A missing service key leaves rkService null, and a missing value returns
                        // null; both make this line throw, and the catch below turns that into
                        // ServiceException.
                        return (ServiceStartType)rkService.GetValue("Start");
                    }
                }
                catch (Exception ex)
                {
                    throw new ServiceException("An error occurred while getting ServiceStart.\r\nDetails:\r\n" + ex.Message);
                }
            }
            set
            {
                try
                {
                    // Opened for writing, which needs write access to HKEY_LOCAL_MACHINE on the
                    // computer named by MachineName.
                    using (RegistryKey rkBase = this.MachineName == "." ? Registry.LocalMachine : RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, this.MachineName))
                    using (RegistryKey rkService = rkBase.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + this.ServiceName, true))
                    {
                        // The enum is cast to int, so SetValue stores it as a DWORD value.
                        rkService.SetValue("Start", (int)value);
                    }
                }
                catch (Exception ex)
                {
                    throw new ServiceException("An error occurred while setting ServiceStart.\r\nDetails:\r\n" + ex.Message);
                }
            }
        }
    }

    /// <summary>
    /// Only a message constructor exists, so no inner exception is attached.
    /// </summary>
    public class ServiceException : System.Exception
    {
        public ServiceException(string message) : base(message) { }
    }
}
