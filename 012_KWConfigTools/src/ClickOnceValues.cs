/*
 * Byte-backed enum with values 1 to 3, so its default value 0 has no named member.
 */
using System;
using System.Windows.Forms;


namespace KW_ConfigTools
{
    internal enum ClickOnceValues : byte
    {
        [StringValue("Enabled")]
        Enabled = 1,
        [StringValue("Disabled")]
        Disabled = 2,
        [StringValue("Authenticode Required")]
        AuthenticodeRequired = 3
    }
}
