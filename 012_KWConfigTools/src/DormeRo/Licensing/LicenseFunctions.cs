/*
 * Wraps the native library's licensing entry points, plus a web request that issues licenses. The
 * native wrappers share one pattern: check the library version, hand the native function
 * fixed-size string buffers to write into, and trim the unused tail. A false return becomes an
 * exception, which is caught so its message lands in the out string. LastAdapterInfo is static
 * state shared by every caller: the system-code and bind wrappers clear it on entry and set it
 * only on success, so read it straight after such a call. Alongside these sit pure helpers that
 * classify short codes by regex, map enums to strings and pack a Version into an integer.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.DirectoryServices;
using System.Security.Principal;
using System.IO;
using System.Net;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using BRIRONO.DormeRo.Licensing;

namespace DormeRo.Licensing
{
    /// <summary>
    /// Wraps the native DormeroLib entry points, which are bound by ordinal. Every wrapper here
    /// checks the library version first, turns native failures into a false return with the message
    /// in the out string, and never throws.
    /// </summary>
    internal static class LicenseFunctions
    {
        /// <summary>
        /// This is the lowest value GetDormeroLibVersion may report. Any lower value makes every
        /// native-backed call below fail before it touches the library.
        /// </summary>
        private const int MIN_LIB_VERSION = 1190;

        /// <summary>
        /// Holds the adapter text from the most recent successful GetSystemCode, GetSystemCodeOld
        /// or BindLicense call. It is null after a failed call, because each of these clears it
        /// before calling the library.
        /// </summary>
        public static string LastAdapterInfo { get; set; }

        // In general, short licenses should be in one of the Base-32 character sets.  These regex'es validate the system and license codes,
        //  so the codes don't have to be checked individually.
        public static readonly Regex ShortSysCodeRegex = new Regex(@"^[2-9A-HJ-NP-Z]{3}$", RegexOptions.Compiled);
        /// <summary>
        /// Matches four characters, a hyphen and four more, drawn from the same set as the short
        /// system code. That set excludes 0, 1, I, O and all lowercase letters, and the match is
        /// case-sensitive, so a lowercased code fails. Example: ABCD-EFGH matches and ABCD-EFG1
        /// does not.
        /// </summary>
        public static readonly Regex ShortLicenseRegex = new Regex(@"^[2-9A-HJ-NP-Z]{4}[-]{1}[2-9A-HJ-NP-Z]{4}$", RegexOptions.Compiled);

        /// <summary>
        /// This is the same instance as ShortLicenseRegex, so a versioned system code and a short
        /// license have the same shape and this test alone cannot tell them apart.
        /// </summary>
        public static readonly Regex VersionedSysCodeRegex = ShortLicenseRegex;

        #region P/Invoke used for DormeRoLib.dll
        /// <summary>
        /// Every import is bound by ordinal ("#n"), not by name. The ordinals must match the
        /// exports of the loaded DormeroLib.dll.
        /// </summary>
        [DllImport("DormeroLib.dll", EntryPoint = "#1")]
        private extern static bool GetSysCode(int ProductType, int RevisionCode, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] RetSysCode, int szLen);
        /// <summary>
        /// Every wrapper reads this before any other native call and compares the result against
        /// MIN_LIB_VERSION.
        /// </summary>
        [DllImport("DormeroLib.dll", EntryPoint = "#3")]
        private extern static int GetDormeroLibVersion();
        [DllImport("DormeroLib.dll", EntryPoint = "#5", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool AuthenticateCore(uint Model, uint Type, [In, MarshalAs(UnmanagedType.LPWStr)] string License, uint UserCount, [In, MarshalAs(UnmanagedType.LPWStr)] string CompanyName, [Out, MarshalAs(UnmanagedType.LPWStr)] string MessageBuffer, int CountMessageBuffer);
        [DllImport("DormeroLib.dll", EntryPoint = "#6", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool BindLicense([In, MarshalAs(UnmanagedType.LPWStr)] string szLicense, [Out, MarshalAs(UnmanagedType.LPWStr)] string szError, uint ErrorSize);
        /// <summary>
        /// Unlike the other imports, the error text comes back through an out string rather than a
        /// caller-supplied buffer, while cchError still reports a size.
        /// </summary>
        [DllImport("DormeroLib.dll", EntryPoint = "#7", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetLicenseProperties(string szLicense, out uint puYear, out uint puMonth, out uint puDay, [MarshalAs(UnmanagedType.Bool)] out bool puNoAutoAddMAC, out string szError, uint cchError);

        // GetShortSysCode
        [DllImport("DormeroLib.dll", EntryPoint = "#9", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetShortSysCode(string szSysCode, uint cchSysCode, string szAdapters, uint cchAdapters, string szError, uint cchError);

        [DllImport("DormeroLib.dll", EntryPoint = "#10", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetSysCodeW2(int ProductType, int RevisionCode, string RetSysCode, uint szLen, string szAdapters, uint cchAdapters, string szError, uint cchError);

        /// <summary>
        /// Like the #6 import, but it also returns adapter text, which the BindLicense wrapper
        /// stores in LastAdapterInfo.
        /// </summary>
        [DllImport("DormeroLib.dll", EntryPoint = "#11", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool BindLicense2(string szLicense, string szAdapters, uint cchAdapters, string szError, uint ErrorSize);

        [DllImport("DormeroLib.dll", EntryPoint = "#12", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsValidSysCode(string szSysCode, string szError, uint uErrorSize);

        /// <summary>
        /// Takes the same arguments as AuthenticateCore plus a byte array and its length.
        /// ValidateCode fills these from the KWLBnDat file or leaves them empty.
        /// </summary>
        [DllImport("DormeroLib.dll", EntryPoint = "#15", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool AuthenticateCore2(uint Model, uint Type, [In, MarshalAs(UnmanagedType.LPWStr)] string License, uint UserCount, [In, MarshalAs(UnmanagedType.LPWStr)] string CompanyName, [Out, MarshalAs(UnmanagedType.LPWStr)] string MessageBuffer, int CountMessageBuffer, [In, MarshalAs(UnmanagedType.LPArray)] byte[] KWLBnDat, int KWLBnDatLen);

        [DllImport("DormeroLib.dll", EntryPoint = "#17", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetVersionedSysCode(string szRet, int iVer, string szAdapters, int cchAdapters, string szError, int cchError);

        [DllImport("DormeroLib.dll", EntryPoint = "#18", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SplitVersionedSysCode(string szVerSys, string szSysRet, out int piVerRet);
        #endregion

        /// <summary>
        /// Returns true when the reported version is at least MIN_LIB_VERSION. There is no
        /// try/catch here, so a library that cannot be loaded surfaces as an exception from the
        /// P/Invoke call, unlike in the wrappers below.
        /// </summary>
        internal static bool IsLibVersionValid()
        {
            int iLibVer = GetDormeroLibVersion();

            if (iLibVer < MIN_LIB_VERSION)
                return false;

            return true;
        }

        /// <summary>
        /// Collapses the product license types onto the four native types; MultiUser, TimeLimited,
        /// Subscription and FullKWK all map to MultiUser. Any value not listed throws.
        /// </summary>
        internal static KWLicenseTypes ConvertToKWLicenseType(LicenseTypes LicenseType)
        {
            switch (LicenseType)
            {
                case LicenseTypes.SingleUser:
                    return KWLicenseTypes.SingleUser;
                case LicenseTypes.MultiUser:
                case LicenseTypes.TimeLimited:
                case LicenseTypes.Subscription:
                case LicenseTypes.FullKWK:
                    return KWLicenseTypes.MultiUser;
                case LicenseTypes.Volume:
                    return KWLicenseTypes.Volume;
                case LicenseTypes.LicenseServer:
                    return KWLicenseTypes.LicenseServer;
                default:
                    throw new Exception("Invalid value specified for 'LicenseType'");
            }
        }

        // This should never really throw, but instead should return KWLicenseType.SingleUser if it's detected that the section is invalid.
        // Should only return KWLicenseType.Short or KWLicenseType.SingleUser from this function.
        internal static KWLicenseTypes CheckSingleUserLicMode(string SysCode, string LicCode)
        {
            // A non-empty LicCode decides on its own: it gives Short when it matches
            // ShortLicenseRegex and SingleUser otherwise, and SysCode is ignored. Only when
            // LicCode is null or empty does SysCode decide, and it may be in either the
            // three-character or the versioned form. When both are empty, execution reaches the
            // throw. Example: SysCode ABC with an empty LicCode gives Short, while LicCode ABCD
            // gives SingleUser whatever SysCode holds.
            bool? bSysMatch = null;
            bool? bLicMatch = null;

            if (!string.IsNullOrEmpty(SysCode))
                bSysMatch = ShortSysCodeRegex.IsMatch(SysCode) || VersionedSysCodeRegex.IsMatch(SysCode);

            if (!string.IsNullOrEmpty(LicCode))
                bLicMatch = ShortLicenseRegex.IsMatch(LicCode);

            if (bLicMatch != null)
            {
                if (bLicMatch.Value == false)
                    return KWLicenseTypes.SingleUser;

                return KWLicenseTypes.Short;
            }
            else if (bSysMatch != null)
            {
                if (bSysMatch.Value == false)
                    return KWLicenseTypes.SingleUser;

                return KWLicenseTypes.Short;
            }

            throw new Exception("Something isn't right.");
        }

        // This should never really throw, but instead should return KWLicenseType.MultiUser if it's detected that the section is invalid.
        // Should only return KWLicenseType.Short or KWLicenseType.MultiUser from this function.
        internal static KWLicenseTypes CheckTimeLimitedLicMode(string LicCode)
        {
            // Only the license code is checked here. Null or empty input throws, a
            // ShortLicenseRegex match gives Short, and anything else gives MultiUser.
            bool? bLicMatch = null;

            if (!string.IsNullOrEmpty(LicCode))
                bLicMatch = ShortLicenseRegex.IsMatch(LicCode);

            if (bLicMatch != null)
            {
                if (bLicMatch.Value == false)
                    return KWLicenseTypes.MultiUser;

                return KWLicenseTypes.Short;
            }

            throw new Exception("Something isn't right.");
        }

        /// <summary>
        /// Returns a display name for a model. Models not listed give null rather than an
        /// exception, and GetProductString below behaves the same way.
        /// </summary>
        internal static string GetModelString(ProductModels Mdl)
        {
            switch (Mdl)
            {
                case ProductModels.DormeRoLite:
                    return "Lite";
                case ProductModels.DormeRoBasic:
                    return "Basic";
                case ProductModels.DormeRoRemoteMonitoring:
                    return "Remote Monitoring";
                case ProductModels.DormeRoFull:
                    return "Full";
                case ProductModels.DormeRoBrowser:
                    return "Browser";
            }

            return null;
        }

        internal static string GetProductString(ProductCodes ProdCode)
        {
            switch (ProdCode)
            {
                case ProductCodes.KWK:
                    return "TELRINIA";
                case ProductCodes.KWL:
                    return "KWL";
                case ProductCodes.KWB:
                    return "KWB";
            }

            return null;
        }

        /// <summary>
        /// Packs the Version with ToVersionCode and then requests a versioned system code.
        /// </summary>
        internal static bool GetSystemCode(Version KWVer, out string strOut)
        {
            return GetSystemCode(KWVer.ToVersionCode(), out strOut);
        }

        /// <summary>
        /// A non-null KWVer requests a versioned code through the #17 import; null requests the
        /// un-versioned short code through #9. GetLicenseCode accepts only codes in the versioned
        /// form.
        /// </summary>
        internal static bool GetSystemCode(int? KWVer, out string strOut)
        {
            try
            {
                LastAdapterInfo = null;
                int iLibVer = GetDormeroLibVersion();
                if (iLibVer < MIN_LIB_VERSION)
                {
                    throw new Exception("DormeroLib Version below version required.");
                }

                // Each buffer is 1024 NUL characters and is passed with its own length. The native
                // call writes its text over the start of a buffer, and the TrimEnd calls below cut
                // the unused NUL tail.
                string strSysCode = new string('\0', 1024);
                string strAdapters = new string('\0', 1024);
                string strError = new string('\0', 1024);

                bool bRet;
                if (KWVer != null)
                    bRet = GetVersionedSysCode(strSysCode, KWVer.Value, strAdapters, strAdapters.Length, strError, strError.Length);
                else
                    bRet = GetShortSysCode(strSysCode, (uint)strSysCode.Length, strAdapters, (uint)strAdapters.Length, strError, (uint)strError.Length);

                strSysCode = strSysCode.TrimEnd('\0');
                strAdapters = strAdapters.TrimEnd('\0');
                strError = strError.TrimEnd('\0');

                // Native error text takes priority, and a false return with no text still fails
                // with a generic message. Either way, the catch puts the message in strOut,
                // returns false, and leaves LastAdapterInfo null.
                if (bRet == false)
                {
                    if (!string.IsNullOrEmpty(strError))
                        throw new Exception(strError);

                    throw new Exception("DormeroLib returned false.");
                }

                LastAdapterInfo = strAdapters;
                strOut = strSysCode;
                return true;
            }
            catch (Exception ex)
            {
                strOut = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the native check succeeds, in which case szError is still the
        /// untrimmed 1024-character NUL buffer and should be ignored. A false return with no native
        /// text gives an empty szError. A false return with text gives that text wrapped in a
        /// 'returned false' message.
        /// </summary>
        internal static bool IsValidSysCode(string sysCode, out string szError)
        {
            try
            {
                int iLibVer = GetDormeroLibVersion();

                if (iLibVer < MIN_LIB_VERSION)
                {
                    throw new Exception("DormeroLib version below version required.");
                }

                szError = new string('\0', 1024);

                // The three arguments select the extern import, not this two-argument wrapper.
                if (IsValidSysCode(sysCode, szError, (uint)szError.Length))
                {
                    return true;
                }
                szError = szError.TrimEnd('\0');
                if (String.IsNullOrEmpty(szError))
                    return false;
                else
                    throw new Exception(String.Format("DormeRoLib returned false.  Error: {0}", szError));
            }
            catch (Exception ex)
            {
                szError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// An older path that asks GetSysCodeW2 for a code by product type, with the revision code
        /// fixed at 1. It otherwise follows the same buffer, trim and error steps as GetSystemCode.
        /// </summary>
        internal static bool GetSystemCodeOld(ProductTypes ProductType, out string strOut)
        {
            try
            {
                LastAdapterInfo = null;

                // Make sure that calling GetSysCodeW returns reasonable results. If we haven't used LoadLibrary yet
                //  with the path then it may pull in a weird and/or old version of DormeroLib that will be 
                //  loaded and used.
                int iLibVer = GetDormeroLibVersion();
                if (iLibVer < MIN_LIB_VERSION)
                {
                    throw new Exception("DormeroLib Version below version required.");
                }

                // Make sure the result is big enough for whatever the lib decides its length is.
                string strSysCode = new string('\0', 1024);
                string strAdapters = new string('\0', 1024);
                string strError = new string('\0', 1024);

                bool bRet = GetSysCodeW2((int)ProductType, 1, strSysCode, (uint)strSysCode.Length, strAdapters, (uint)strAdapters.Length, strError, (uint)strError.Length);

                // truncate to actual characters returned, because I'm not sure we can guarantee that the function everytime returns 4 characters
                strSysCode = strSysCode.TrimEnd('\0');
                strAdapters = strAdapters.TrimEnd('\0');
                strError = strError.TrimEnd('\0');

                if (bRet == false)
                {
                    if (!string.IsNullOrEmpty(strError))
                        throw new Exception(strError);

                    throw new Exception("DormeroLib returned false.");
                }

                LastAdapterInfo = strAdapters;
                strOut = strSysCode;
                return true;
            }
            catch (Exception ex)
            {
                strOut = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Validates a license with AuthenticateCore2, also passing data built from the file at
        /// KWLBnDatPath. The native message comes back in the 256-space strOut buffer, which is not
        /// trimmed here, and the native bool is returned unchanged.
        /// </summary>
        internal static bool ValidateCode(ProductModels Model, KWLicenseTypes LicenseType, string LicenseCode, int UserCount, string CompanyName, string KWLBnDatPath, out string strOut)
        {
            strOut = null;
            try
            {
                int iLibVer = GetDormeroLibVersion();
                if (iLibVer < MIN_LIB_VERSION)
                {
                    strOut = "DormeroLib Version below version required.";
                    return false;
                }

                byte[] KWLBnDatBytes;
                try
                {
                    byte[] KWLBnDatHeader;
                    byte[] KWLBnDat = null;
                    using (FileStream fs = new FileStream(KWLBnDatPath, FileMode.Open, FileAccess.Read))
                    {
                        // The file is read in overlapping parts. The first 24 bytes are kept as a
                        // header, then reading restarts at offset 16, so bytes 16 to 23 appear in
                        // both parts. Example: a 100-byte file gives a 24-byte header and an
                        // 84-byte body.
                        KWLBnDatHeader = new byte[24];
                        fs.Read(KWLBnDatHeader, 0, KWLBnDatHeader.Length);

                        fs.Seek(16, SeekOrigin.Begin);
                        KWLBnDat = new byte[fs.Length - 16];
                        fs.Read(KWLBnDat, 0, KWLBnDat.Length);
                    }

                    // Only the body, from offset 16 onward, goes through LicenseServerLib.D. The
                    // header is kept exactly as read.
                    LicenseServerLib.D(ref KWLBnDat);


                    // Places the header first, followed by the body as returned by D, sized from
                    // both arrays after decoding.
                    KWLBnDatBytes = new byte[KWLBnDatHeader.Length + KWLBnDat.Length];
                    using (MemoryStream ms = new MemoryStream(KWLBnDatBytes, true))
                    {
                        ms.Write(KWLBnDatHeader, 0, KWLBnDatHeader.Length);
                        ms.Write(KWLBnDat, 0, KWLBnDat.Length);
                    }
                }
                catch (Exception)
                {
                    // Any read or decode failure leaves an empty array, for example a missing
                    // file, a null path, or a file shorter than 16 bytes. Validation then proceeds
                    // with length 0 instead of failing.
                    KWLBnDatBytes = new byte[0];
                }

                // Make sure the result is big enough for whatever the lib decides its length is.
                strOut = string.Empty.PadLeft(256, ' ');
                return AuthenticateCore2((uint)Model, (uint)LicenseType, LicenseCode, (uint)UserCount, CompanyName, strOut, strOut.Length, KWLBnDatBytes, KWLBnDatBytes.Length);
            }
            catch (Exception ex)
            {
                strOut = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The check without the KWLBn.dat data (AuthenticateCore); returns the native result,
        /// with the native message in strOut.
        /// </summary>
        internal static bool ValidateCode(ProductModels Model, KWLicenseTypes LicenseType, string LicenseCode, int UserCount, string CompanyName, out string strOut)
        {
            strOut = null;
            try
            {
                // Uses the same version gate and 256-space message buffer as the overload above,
                // but without any file data.
                if (GetDormeroLibVersion() < MIN_LIB_VERSION)
                {
                    strOut = "DormeroLib Version below version required.";
                    return false;
                }

                strOut = string.Empty.PadLeft(256, ' ');
                return AuthenticateCore((uint)Model, (uint)LicenseType, LicenseCode, (uint)UserCount, CompanyName, strOut, strOut.Length);
            }
            catch (Exception ex)
            {
                strOut = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Binds a license through BindLicense2 and stores the adapter text in LastAdapterInfo on
        /// success. The rules for empty error text and for error text are the same as in
        /// GetSystemCode.
        /// </summary>
        internal static bool BindLicense(ref string LicenseCode, out string szError)
        {
            try
            {
                LastAdapterInfo = null;
                szError = null;

                int iLibVer = GetDormeroLibVersion();
                if (iLibVer < MIN_LIB_VERSION)
                {
                    szError = "DormeroLib Version below version required.";
                    return false;
                }

                szError = new string('\0', 1024);
                string adapters = new string('\0', 1024);

                // Function call
                bool bRet = BindLicense2(LicenseCode, adapters, (uint)adapters.Length, szError, (uint)szError.Length);

                adapters = adapters.TrimEnd('\0');
                szError = szError.TrimEnd('\0');

                if (bRet == false)
                {
                    if (!string.IsNullOrEmpty(szError))
                        throw new Exception(szError);
                    else
                        throw new Exception("DormeroLib returned false.");
                }

                LastAdapterInfo = adapters;
                return true;
            }
            catch (Exception ex)
            {
                szError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Requests a license over HTTP. It requires a versioned system code, builds a form body,
        /// POSTs it to LicenseURL and parses the reply. On success, strOut is the license and
        /// CompanyName may be replaced by the server's value.
        /// </summary>
        internal static bool GetLicenseCode(
            string SystemCode, ProductModels ProductModel, ProductCodes ProductCode,
            DateTime ExpDate, string TransNum, string AuthCode, ref string CompanyName,
            string SystemID, bool NoBindMACAddr, string LicenseURL,
            ProxyInfo ProxyConfig, out string strOut)
        {
            try
            {
                if (!VersionedSysCodeRegex.IsMatch(SystemCode))
                    throw new Exception("Un-versioned system codes are no longer supported.");

                // Uses the first address DNS returns for this host, which may be IPv4 or IPv6, or
                // an empty string when there is none.
                IPAddress[] ipList = Dns.GetHostAddresses(Dns.GetHostName());
                string strHostIP;
                if (ipList.Length > 0)
                    strHostIP = ipList[0].ToString();
                else
                    strHostIP = string.Empty;

                // A null ProxyConfig falls back to the ProxyInfo defaults, which select the system
                // default proxy.
                if (ProxyConfig == null)
                    ProxyConfig = new ProxyInfo();

                IWebProxy Proxy;
                switch (ProxyConfig.ProxyMode)
                {
                    case ProxyModes.DefaultProxy:
                        Proxy = WebRequest.DefaultWebProxy;
                        break;
                    case ProxyModes.CustomProxy:
                        Proxy = new WebProxy(ProxyConfig.Server, false, null, new System.Net.NetworkCredential(ProxyConfig.User, ProxyConfig.Pass, ProxyConfig.Domain));
                        break;
                    // Any other mode sets Proxy to null, so the request goes out directly with no
                    // proxy.
                    default:
                        Proxy = null;
                        break;
                }

                // Pads a short name with one dash on each side per pass until it is at least five
                // characters long. Example: AB becomes -AB- and then --AB--, and an empty name
                // ends as six dashes.
                while (CompanyName.Length < 5)
                    CompanyName = "-" + CompanyName + "-";

                // SystemID is cut to its first 50 characters. A DateTime.MinValue expiry sends 0
                // for day, month and year, and NoBindMAC is sent as the bool's text form, True or
                // False.
                string OutGoing = "AuthCode=" + AuthCode + "&TransNum=" + TransNum + "&SysCode=" + SystemCode + "&CompanyName=" +
                  CompanyName + "&Model=" + ((int)ProductModel) + "&ProductCode=" + ((int)ProductCode) + "&Unit_ID=" +
                  (SystemID.Length > 50 ? SystemID.Substring(0, 50) : SystemID) + "&Day=" + (ExpDate == DateTime.MinValue ? "0" : ExpDate.Day.ToString()) + "&Month=" +
                  (ExpDate == DateTime.MinValue ? "0" : ExpDate.Month.ToString()) + "&Year=" + (ExpDate == DateTime.MinValue ? "0" : ExpDate.Year.ToString()) + "&NoBindMAC=" +
                  NoBindMACAddr + "&KioskIPAddr=" + strHostIP + "&LicRev=1";

                // Connect with the license server
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(LicenseURL);
                webRequest.Method = "POST";
                // The byte count is taken with UTF-8. This matches the StreamWriter below, whose
                // default encoding is UTF-8 without a byte order mark.
                webRequest.ContentLength = Encoding.UTF8.GetByteCount(OutGoing);
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Proxy = Proxy;
                // The timeout is in milliseconds, so 60000 is one minute.
                webRequest.Timeout = 60000;

                StreamWriter writer = null;
                writer = new StreamWriter(webRequest.GetRequestStream());
                writer.Write(OutGoing);
                writer.Close();

                HttpWebResponse webResponse;
                StreamReader reader;
                // GetResponse throws a WebException for a failed connection or an error HTTP
                // status, and the first catch turns it into strOut.
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                reader = new StreamReader(webResponse.GetResponseStream());

                strOut = reader.ReadToEnd();

                reader.Close();

                // The reply format is OK, CRLF, the license, then optionally CRLF and the company
                // name. Example: OK CRLF ABCD-EFGH CRLF XYZ gives strOut ABCD-EFGH and CompanyName
                // XYZ. ERR CRLF followed by text returns that text, and any other reply returns a
                // fixed message.
                if (strOut.StartsWith("OK\r\n"))
                {
                    strOut = strOut.Substring(4);

                    int iIdx = strOut.IndexOf("\r\n");
                    if (iIdx >= 0)
                    {
                        CompanyName = strOut.Substring(iIdx + 2);
                        strOut = strOut.Substring(0, iIdx);
                    }

                    return true;
                }
                else if (strOut.StartsWith("ERR\r\n"))
                {
                    strOut = strOut.Substring(5);
                    return false;
                }
                else
                {
                    strOut = "An unknown error occurred while retrieving a license from the server.";
                    return false;
                }
            }
            catch (WebException webexp)
            {
                strOut = webexp.Message;
                return false;
            }
            catch (Exception ex)
            {
                strOut = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the expiry date and MAC-binding flag that a license carries. A year of 0 from the
        /// native call means the license does not expire. Otherwise the three parts become
        /// ExpireDate, and an impossible date throws and is caught, which resets every output.
        /// </summary>
        internal static bool GetLicenseProperties(string LicenseCode, out bool DoesExpire, out DateTime ExpireDate, out bool NoBindMAC, out string strOut)
        {
            try
            {
                DoesExpire = false;
                ExpireDate = DateTime.MinValue;
                NoBindMAC = false;
                // This 256-space value only supplies the 256 passed as cchError, because C#
                // evaluates that argument from the current strOut. The out parameter then replaces
                // it.
                strOut = string.Empty.PadLeft(256, ' ');
                uint puYear, puMonth, puDay;
                if (!GetLicenseProperties(LicenseCode, out puYear, out puMonth, out puDay, out NoBindMAC, out strOut, (uint)strOut.Length))
                    return false;
                if (puYear != 0)
                {
                    DoesExpire = true;
                    ExpireDate = new DateTime((int)puYear, (int)puMonth, (int)puDay);
                }
                return true;
            }
            catch (Exception ex)
            {
                DoesExpire = false;
                ExpireDate = DateTime.MinValue;
                NoBindMAC = false;
                strOut = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Packs major, minor and build into decimal places, treating an unset build (-1) as 0.
        /// Example: 5.2.13 gives 50213 and 5.2 gives 50200. Revision is ignored, and a minor or
        /// build of 100 or more spills into the next place.
        /// </summary>
        internal static int ToVersionCode(this Version ver)
        {
            int iVerCode = ver.Major * 10000 + ver.Minor * 100 + (ver.Build < 0 ? 0 : ver.Build);
            return iVerCode;
        }
    }
}
