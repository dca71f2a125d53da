/*
 * Audit levels 0 to 2 in rising severity, each tagged with a short text.
 */
using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    // Log levels for security auditing
    internal enum SecurityAuditLevel
    {
        [StringValue("info")]
        Information = 0,
        [StringValue("warn")]
        Warning = 1,
        [StringValue("err")]
        Error = 2
    }
}
