/*
 * Phone provider kinds with the values 0 and 2 and no member for 1.
 */
using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    //Phone Provider Types
    internal enum PhoneProviders
    {
        [StringValue("Analog Modem")]
        AnalogModem = 0,
        [StringValue("Generic SIP")]
        SIP = 2
    }
}
