/*
 * Numbers the security devices 1 to 9, each with a StringValue display name; only value 7 defines
 * subtypes.
 */
using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    // Security device identifiers
    internal enum SecurityDevices
    {
        [StringValue("Larco Security Mat (Serial)")]
        Larco_Mat_Serial = 1,

        [StringValue("IONetworks WatchPort/P")]
        WatchPort_Prox_Sensor = 2,

        [StringValue("Larco Security Mat (USB)")]
        Larco_Mat_USB = 3,

        [StringValue("Larco SonicGuard (USB)")]
        Larco_SonicGuard_USB = 4,

        [StringValue("IBM OPOS Motion Sensor")]
        IBM_OPOS_Motion_Sensor = 5,

        [StringValue("IONetworks WatchPort/D")]
        WatchPort_D_Prox_Sensor = 6,

        /// <summary>
        /// Two keyset variants numbered 0 and 1, and the display name marks 1 as recommended.
        /// </summary>
        [StringValue("Larco Security Devices (HID)")]
            [DeviceSubType("Keyset 1", 0)]
            [DeviceSubType("Keyset 2 (recommended)", 1)]
        Larco_Mat_HIDKB = 7,

        [StringValue("KMY Motion Sensor")]
        KMY_Prox_Sensor = 8,

        [StringValue(".NET Security Device")]
        dotNetAddin = 9
    };
}
