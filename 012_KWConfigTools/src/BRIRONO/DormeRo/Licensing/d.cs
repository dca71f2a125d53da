/*
 * Declares shared licensing values: a holder of ten static string-to-int dictionaries, and three
 * enums for product types, reasons a lease is reset, and numeric result codes. The enums carry
 * Description attributes for display text, and their explicit numbers, not declaration order,
 * identify each member.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using Newtonsoft.Json;

using CS_Utility_Lib;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Security.Principal;

using System.Security;
using BRIRONO.DormeRo.Licensing;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Web;


/// <summary>
/// Each table starts null and nothing here fills it, so any code that looks up a string in one must
/// assign it first or hit a null reference error.
/// </summary>
internal class SwitchTables
{
    internal static System.Collections.Generic.Dictionary<string, int> Table1 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table2 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table3 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table4 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table5 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table6 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table7 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table8 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table9 = null;
    internal static System.Collections.Generic.Dictionary<string, int> Table10 = null;
}


namespace BRIRONO.DormeRo.Licensing 
{
    [SmartAssembly.Attributes.DoNotObfuscateType()]
    public enum LicenseServerProductTypes
    {
        /// <summary>
        /// Values are explicit and grouped by range: 0 to 4 for the classic Windows line, the 100s
        /// for Android and the 200s for the newer Windows line, so Browser is 4 though declared
        /// first.
        /// </summary>
        [Description("DormeRo Classic Browser for Windows")]
            DormeRoBrowserWindows = 4,
        [Description("DormeRo Classic Lite for Windows")]
            DormeRoLiteWindows = 0,
        [Description("DormeRo Classic Basic for Windows")]
            DormeRoBasicWindows = 1,
        [Description("DormeRo Classic Remote Monitoring for Windows")]
            DormeRoRemoteMonWindows = 2,
        [Description("DormeRo Classic Full for Windows")]
            DormeroFullWindows = 3,

        [Description("DormeRo Lite for Android")]
        DormeRoLiteAndroid = 100,
        [Description("DormeRo Basic for Android")]
        DormeRoBasicAndroid = 101,
        [Description("DormeRo Full for Android")]
        DormeRoFullAndroid= 103,

        [Description("DormeRo Lite for Windows")]
        DormeRoPlatLiteWindows = 200,
        [Description("DormeRo Basic for Windows")]
        DormeRoPlatBasicWindows = 201,
        [Description("DormeRo Full for Windows")]
        DormeRoPlatFullWindows = 203

    }

    /// <summary>
    /// Backed by a byte, so every value must stay within 0 to 255; a default or zeroed field reads
    /// as Unspecified.
    /// </summary>
    public enum LeaseResetReason:byte
    {
        Unspecified = 0,
        [Description("Duplicate Leases Exist")]
            Duplicate = 10,

            [Description("Reclaim From Undesired Unit")]
            RogueUnit = 20,

            [Description("Reclaim From Dead Unit")]
            Reclaim = 30

    }

    public enum RESULTCODES : int
    {
        /// <summary>
        /// The only negative code, set apart from SUCCESS at 0 and the numbered outcomes 1 to 10.
        /// </summary>
        EXCEPTION = -1,

        SUCCESS = 0,
        INVALIDCMD = 1,
        INVALIDPID = 2,
        OUTOFLEASES = 3,
        INVALIDLID = 4,
        SVCNOTRUNNING = 5,
        UNAUTHORIZED = 6,
        INSECURE = 7,
        CMDFAILED = 8,
        BANNED = 9,
        // A result the server names outside the codes above; its data carries the message.
        UNKNOWN = 10
    }

}
