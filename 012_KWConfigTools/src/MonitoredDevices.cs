/*
 * Numbers the monitored device kinds 1 to 16 without gaps, each with a StringValue display name
 * and no subtypes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    internal enum MonitoredDevices
    {
        /// <summary>
        /// Several devices appear twice, as a raw and a windows variant with separate numbers, for
        /// example 1 and 3, or 4 and 5.
        /// </summary>
        [StringValue("Custom Engr. Printers (raw)")]
        Custom_Printers_Raw = 1,

        [StringValue("Swecoin Printers")]
        Swecoin_Printers = 2,

        [StringValue("Custom Engr. Printers (windows)")]
        Custom_Printers_Windows = 3,

        [StringValue("Epson 432 (raw)")]
        Epson_432_raw = 4,

        [StringValue("Epson 432 (windows)")]
        Epson_432_Windows = 5,

        [StringValue("Practical Automation Printers (windows)")]
        Practical_Automation_Windows = 6,

        [StringValue(".NET Monitored Device")]
        dotNet_Monitored_Device = 7,

        [StringValue("Watchport /H")]
        WatchportH = 8,

        [StringValue("US Micro Products 8xxx")]
        US_Micro_Products_8XXX = 9,

        [StringValue("Ice Qube Heater/AC")]
        IceQube = 10,

        [StringValue("Windows Print Queue")]
        Print_Queue = 11,

        [StringValue("PJL Printer")]
        PJL_Printer = 12,

        [StringValue("DormeRo Memory Usage")]
        MemoryLeakDetect = 13,

        /// <summary>
        /// Shares its display name with InputDevices value 17 but is numbered 14 here.
        /// </summary>
        [StringValue("MEI Bill Acceptor (Serial)")]
        MEIBillAcceptorSerial = 14,

        [StringValue("NII NP-3512 (USB)")]
        NII_NP_3512 = 15,

        [StringValue("Input/Output Device")]
        Input_Output_Device = 16,
    };
}
