/*
 * Defines the data objects exchanged with the license server and the codecs that turn them into
 * text. EncUtils and EncUtils2 both serialize an object to JSON, encode that as UTF-8, transform
 * the bytes through a LicenseServerLib routine and wrap the result in Base64. Their decode methods
 * undo the same steps in reverse order. ProductLicenseCountRequest and LicenseLeaseRequest route
 * ToString and FromString through EncUtils, so their string form is this encoded text rather than
 * readable field values. The remaining types carry results: per-product counts with cached enum
 * descriptions, per-company failures formatted for logs or email, and an exception whose message
 * can come from returned bytes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;

using System.DirectoryServices;
using System.Net.Security;
using System.ServiceModel;
using System.Security.Principal;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Net.NetworkInformation;

using Newtonsoft.Json;
using BRIRONO.DormeRo.Licensing;

namespace BRIRONO.DormeRo.Licensing
{
    static class EncUtils
    {
        /// <summary>
        /// The order of steps matters. The object becomes JSON text, then UTF-8 bytes, then
        /// LicenseServerLib.E changes the array through its ref parameter, then Base64 makes the
        /// result printable. DeserializeAndDecStr has to undo each step in reverse.
        /// </summary>
        public static string SerializeAndEncObj(object o)
        {
            string szStuff = JsonConvert.SerializeObject(o);

            byte[] serialztedBnary = System.Text.Encoding.UTF8.GetBytes(szStuff);
            LicenseServerLib.E(ref serialztedBnary);
            szStuff = Convert.ToBase64String(serialztedBnary);

            return szStuff;
        }

        /// <summary>
        /// Null or empty input returns default(T) without decoding, which is null for the request
        /// classes. Text that is not valid Base64 makes Convert.FromBase64String throw a
        /// FormatException, and nothing here catches it.
        /// </summary>
        public static T DeserializeAndDecStr<T>(string szStuff)
        {
            string str = szStuff;
            if (string.IsNullOrEmpty(str))
                return default(T);

            byte[] serialztedBnary = Convert.FromBase64String(str);
            return DeserializeAndDecBytes<T>(serialztedBnary);
        }

        public static T DeserializeAndDecBytes<T>(byte[] bytes)
        {
            // Arrays shorter than 8 bytes count as no payload and return default(T) before
            // LicenseServerLib.D ever sees them.
            if (bytes == null || bytes.Length < 8)
                return default(T);

            LicenseServerLib.D(ref bytes);
            string szStuff = System.Text.Encoding.UTF8.GetString(bytes);

            return JsonConvert.DeserializeObject<T>(szStuff);
        }
    }

    static class EncUtils2
    {
        /// <summary>
        /// Uses the same pipeline as EncUtils.SerializeAndEncObj, except that E2PdCrc32 returns a
        /// new array and is passed the fixed values 10 and 25. Read its output back with
        /// EncUtils2.DeserializeAndDecStr, which calls D2PdCrc32 instead of D.
        /// </summary>
        public static string SerializeAndEncObj(object o)
        {
            string szStuff = JsonConvert.SerializeObject(o);

            byte[] serialztedBnary = System.Text.Encoding.UTF8.GetBytes(szStuff);
            serialztedBnary = LicenseServerLib.E2PdCrc32(serialztedBnary, 10, 25);
            szStuff = Convert.ToBase64String(serialztedBnary);

            return szStuff;
        }

        public static T DeserializeAndDecStr<T>(string szStuff)
        {
            string str = szStuff;
            if (string.IsNullOrEmpty(str))
                return default(T);

            byte[] serialztedBnary = Convert.FromBase64String(str);
            return DeserializeAndDecBytes<T>(serialztedBnary);
        }

        /// <summary>
        /// Applies the same 8-byte minimum as EncUtils. The array returned by D2PdCrc32 replaces
        /// the local reference before UTF-8 decoding.
        /// </summary>
        public static T DeserializeAndDecBytes<T>(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 8)
                return default(T);

            bytes = LicenseServerLib.D2PdCrc32(bytes);

            string szStuff = System.Text.Encoding.UTF8.GetString(bytes);

            return JsonConvert.DeserializeObject<T>(szStuff);
        }
    }

    /// <summary>
    /// Holds a license count for one product. ProductDescription has no setter and is derived from
    /// ProductCode on every read, so Json.NET writes it out but ignores it when reading back.
    /// </summary>
    [Serializable]
    [SmartAssembly.Attributes.DoNotObfuscateType]
    public class ProductLicenseCount
    {
        /// <summary>
        /// Used for caching description attributes.
        /// </summary>
        private static ConcurrentDictionary<LicenseServerProductTypes, string> __cachedProdDesc =
            new ConcurrentDictionary<LicenseServerProductTypes, string>();

        public LicenseServerProductTypes ProductCode
        {
            get;
            set;
        }

        public int LicenseCount
        {
            get;
            set;
        }

        public string ProductDescription
        {
            get
            {
                return GetProductDescription(ProductCode);
            }
        }

        /// <summary>
        /// A parameterless instance starts at DormeRoBrowserWindows with a count of 0.
        /// </summary>
        public ProductLicenseCount()
        {
            ProductCode = LicenseServerProductTypes.DormeRoBrowserWindows;
            LicenseCount = 0;
        }

        public ProductLicenseCount(LicenseServerProductTypes product)
        {
            ProductCode = product;
            LicenseCount = 0;
        }

        /// <summary>
        /// Returns the member's [Description] text, or the member name when it has none, and caches
        /// the result per value. GetOrAdd may run the factory more than once when threads race on a
        /// new key, but only one result is stored and returned to all of them.
        /// </summary>
        public static string GetProductDescription(LicenseServerProductTypes prod)
        {
            string CRTType = __cachedProdDesc.GetOrAdd(prod, (key) =>
            {
                Type type = key.GetType();
                FieldInfo fieldInfo = type.GetField(key.ToString());
                DescriptionAttribute[] attribs = fieldInfo.GetCustomAttributes(
                    typeof(DescriptionAttribute), false) as DescriptionAttribute[];

                if (attribs == null || attribs.Length < 1)
                    return key.ToString();

                return attribs[0].Description;
            });

            return CRTType;
        }
    }

    /// <summary>
    /// A request naming one or more companies and a license key, plus details of the requesting
    /// server and optional lease-reset information. ToString returns the EncUtils-encoded text that
    /// FromString reads back, so logging an instance shows Base64 rather than its fields.
    /// </summary>
    [Serializable]
    [SmartAssembly.Attributes.DoNotObfuscateType]
    public class ProductLicenseCountRequest
    {
        /// <summary>
        /// Used for caching description attributes.
        /// </summary>
        private static ConcurrentDictionary<LeaseResetReason, string> __cachedReasonDesc =
            new ConcurrentDictionary<LeaseResetReason, string>();

        public int iCompanyID
        {
            get;
            set;
        }

        public int[] rgiCompanyID
        {
            get;
            set;
        }

        public Guid guidLicKey
        {
            get;
            set;
        }

        public string szServerId
        {
            get;
            set;
        }

        public Guid? guidInstanceId
        {
            get;
            set;
        }

        public string szHostName
        {
            get;
            set;
        }

        public int iRevNum
        {
            get;
            set;
        }

        public int? iLeasesFreed
        {
            get;
            set;
        }

        public LeaseResetReason? bReason
        {
            get;
            set;
        }

        /// <summary>
        /// rgiCompanyID starts as an empty array rather than null, so an unconfigured request
        /// serializes an empty list. Every other reference or nullable member starts as null.
        /// </summary>
        public ProductLicenseCountRequest()
        {
            iCompanyID = 0;
            rgiCompanyID = new int[] { };

            guidLicKey = Guid.Empty;
            szServerId = null;
            guidInstanceId = null;
            szHostName = null;
            iRevNum = 0;
            iLeasesFreed = null;
            bReason = null;
        }

        /// <summary>
        /// Runs the defaults first, then overwrites the company ids and the key. Passing a null
        /// cida replaces the empty array with null.
        /// </summary>
        public ProductLicenseCountRequest(int[] cida, Guid auth)
            : this()
        {
            rgiCompanyID = cida;
            guidLicKey = auth;
        }

        public override string ToString()
        {
            return EncUtils.SerializeAndEncObj(this);
        }

        public static ProductLicenseCountRequest FromString(string str)
        {
            return EncUtils.DeserializeAndDecStr<ProductLicenseCountRequest>(str);
        }

        /// <summary>
        /// Performs the same cached Description lookup as
        /// ProductLicenseCount.GetProductDescription, for LeaseResetReason values.
        /// </summary>
        public static string GetReasonDescription(LeaseResetReason reason)
        {
            string CRTType = __cachedReasonDesc.GetOrAdd(reason, (key) =>
            {
                Type type = key.GetType();
                FieldInfo fieldInfo = type.GetField(key.ToString());
                DescriptionAttribute[] attribs = fieldInfo.GetCustomAttributes(
                    typeof(DescriptionAttribute), false) as DescriptionAttribute[];

                if (attribs == null || attribs.Length < 1)
                    return key.ToString();

                return attribs[0].Description;
            });

            return CRTType;
        }

        /// <summary>
        /// Builds a machine identifier from the SID of the first child under the local computer's
        /// WinNT directory entry. Only the account-domain part of that SID is kept, so the trailing
        /// relative id is dropped. Example: a domain SID of the usual S-1-5-21-x-y-z form is 24
        /// bytes, which Base64 turns into 32 characters with no padding. TrimEnd('=') therefore
        /// only matters when the byte length is not a multiple of 3.
        /// </summary>
        public static string GetServerId()
        {
            DirectoryEntry computerDir = new DirectoryEntry("WinNT://" + Environment.MachineName + ",Computer");
            DirectoryEntry localDir = computerDir.Children.Cast<DirectoryEntry>().First();

            SecurityIdentifier siBinSid = new SecurityIdentifier((byte[])localDir.InvokeGet("objectSID"), 0);
            SecurityIdentifier serverSid = siBinSid.AccountDomainSid;

            byte[] binSid = new byte[serverSid.BinaryLength];
            serverSid.GetBinaryForm(binSid, 0);
            string serverId = Convert.ToBase64String(binSid).TrimEnd('=');
            return serverId;
        }

        /// <summary>
        /// Joins the ids with ';' after dropping repeats, keeping first occurrences in their
        /// original order. Null or empty input gives an empty string. Example: {5, 3, 5} becomes
        /// 5;3.
        /// </summary>
        public static string CompanyIDArrayToString(int[] cida)
        {
            if (cida == null)
                return string.Empty;

            if (cida.Length < 1)
                return string.Empty;

            return string.Join<int>(";", cida.Distinct());
        }

        /// <summary>
        /// Reverses CompanyIDArrayToString: splits on ';', silently skips any token int.TryParse
        /// rejects, and removes repeats. Example: "5;x; 3;5" gives {5, 3}, because TryParse accepts
        /// surrounding whitespace. Blank input returns an empty array, never null.
        /// </summary>
        public static int[] ParseCompanyIDArrayString(string cidas)
        {
            if (string.IsNullOrWhiteSpace(cidas))
                return new int[] { };

            var token = cidas.Split(';');
            List<int> cidlist = new List<int>(token.Length);
            foreach (var seg in token)
            {
                int val;
                if (int.TryParse(seg, out val))
                    cidlist.Add(val);
            }

            return cidlist.Distinct().ToArray();
        }
    }

    /// <summary>
    /// Records why one company's request failed. ResultCode stays SUCCESS until it is set.
    /// </summary>
    [Serializable]
    [SmartAssembly.Attributes.DoNotObfuscateType]
    public class ProductLicenseCountRequestFailure
    {
        public int CompanyID
        {
            get;
            set;
        }

        public RESULTCODES ResultCode
        {
            get;
            set;
        }

        public string ResultMessage
        {
            get;
            set;
        }

        public string ResultData
        {
            get;
            set;
        }

        public ProductLicenseCountRequestFailure()
        {
            CompanyID = 0;
            ResultCode = RESULTCODES.SUCCESS;
            ResultMessage = null;
            ResultData = null;
        }

        /// <summary>
        /// The full form for logs, which appends ResultData after a blank line.
        /// </summary>
        public string ToLogMessage()
        {
            return string.Format(
                "Company ID '{0}' failed with result '{1}' saying '{2}'.\r\n\r\n{3}",
                CompanyID,
                ResultCode,
                ResultMessage,
                ResultData);
        }


        /// <summary>
        /// Writes one line per failure, in array order. ResultData is omitted here, unlike
        /// ToLogMessage.
        /// </summary>
        internal static string BuildEmailMessageDetails(ProductLicenseCountRequestFailure[] plcrfarr)
        {
            StringBuilder sb = new StringBuilder();

            foreach (ProductLicenseCountRequestFailure plcr in plcrfarr)
            {
                sb.AppendLine(string.Format(
                    "Company ID '{0}' failed with result '{1}' saying '{2}'.",
                    plcr.CompanyID,
                    plcr.ResultCode,
                    plcr.ResultMessage));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// A lease request whose members are all nullable and start as null, so only fields the caller
    /// sets carry values. It travels as EncUtils-encoded text through ToString and FromString.
    /// </summary>
    [Serializable]
    [SmartAssembly.Attributes.DoNotObfuscateType]
    public class LicenseLeaseRequest
    {
        public Guid?                    REQID
        {
            get;
            set;
        }
        public Guid? LID
        {
            get;
            set;
        }
        public LicenseServerProductTypes? PID
        {
            get;
            set;
        }
        public string PC
        {
            get;
            set;
        }
        public string CHN
        {
            get;
            set;
        }
        public string CIP
        {
            get;
            set;
        }
        public string KID
        {
            get;
            set;
        }
        public string SID
        {
            get;
            set;
        }
        public int? REV
        {
            get;
            set;
        }

        public LicenseLeaseRequest()
        {
            REQID = null;
            LID = null;
            PID = null;
            PC = null;
            CHN = null;
            CIP = null;
            KID = null;
            SID = null;
            REV = null;
        }

        public override string ToString()
        {
            return EncUtils.SerializeAndEncObj(this);
        }

        public static LicenseLeaseRequest FromString(string str)
        {
            return EncUtils.DeserializeAndDecStr<LicenseLeaseRequest>(str);
        }
    }

    /// <summary>
    /// Carries a RESULTCODES value and optional raw bytes. For CMDFAILED and UNKNOWN those bytes
    /// can replace the Message text, and for EXCEPTION they can replace the ToString text.
    /// </summary>
    public class ResultCodeException : Exception
    {
        public RESULTCODES ResultCode { get; protected set; }

        public byte[] ResultData { get; protected set; }

        public ResultCodeException(RESULTCODES rc)
            : base("Request failed with result '" + rc + "'.")
        {
            ResultCode = rc;
        }

        public ResultCodeException(RESULTCODES rc, byte[] resultData)
            : base("Request failed with result '" + rc + "'.")
        {
            ResultCode = rc;
            ResultData = resultData;
        }

        /// <summary>
        /// Computed on first read and cached in __Message. For CMDFAILED or UNKNOWN with non-empty
        /// ResultData, the bytes are read as UTF-8 text. Every other case, and decoded text that
        /// turns out blank, falls back to the constructor's 'Request failed with result' message,
        /// so the result is never null.
        /// </summary>
        public override string Message
        {
            get
            {
                if (__Message != null)
                    return __Message;

                if (ResultCode == RESULTCODES.CMDFAILED || ResultCode == RESULTCODES.UNKNOWN)
                {
                    if (ResultData != null && ResultData.Length > 0)
                    {
                        __Message = System.Text.Encoding.UTF8.GetString(ResultData);
                    }
                    else
                    {
                        __Message = base.Message;
                    }
                }
                else
                {
                    __Message = base.Message;
                }

                if (string.IsNullOrWhiteSpace(__Message))
                    __Message = base.Message;

                if (__Message == null)
                    __Message = string.Empty;

                return __Message;
            }
        }

        private string __Message { get; set; }

        /// <summary>
        /// For EXCEPTION, ResultData is decoded as UTF-8 and returned in place of the usual type,
        /// message and stack trace. Blank decoded text falls back to the base ToString, and every
        /// other code uses the base form.
        /// </summary>
        public override string ToString()
        {
            if (ResultCode != RESULTCODES.EXCEPTION)
                return base.ToString();

            string msg = System.Text.Encoding.UTF8.GetString(ResultData);
            if (string.IsNullOrWhiteSpace(msg))
                return base.ToString();

            return msg;
        }
    }
}
