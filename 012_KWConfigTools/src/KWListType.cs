/*
 * Identifies the configuration list kinds as ushort values assigned implicitly from 0, so
 * EventLogEntryFilters is 14 and inserting a member renumbers every member after it.
 */
using System.Windows.Forms;

namespace KW_ConfigTools
{
    // kiosk browser config list types
    internal enum KWListType : ushort { 
        AttractScreens = 0,
        CustomTimeouts, 
        SessionEndDevices, 
        SecondaryMonitors,
        SecondMonitorURL, 
        PhoneNumbers, 
        MonitoredDevices, 
        InputDevices, 
        DialogBlocking,
        DialogBlockingChildren,
        DotNetAssemblies,
        WMIHeartbeatItems,
        OutputDevices,
        SIPCodecs,
        EventLogEntryFilters
    };
}
