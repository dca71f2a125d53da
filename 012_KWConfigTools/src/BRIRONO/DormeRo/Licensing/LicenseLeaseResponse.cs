using System;

namespace BRIRONO.DormeRo.Licensing
{
    /// <summary>
    /// The licence server's answer to a LicenseLeaseRequest, in the same encoded JSON form; the
    /// version test reads the server's revision from it.
    /// </summary>
    [Serializable]
    [SmartAssembly.Attributes.DoNotObfuscateType]
    public class LicenseLeaseResponse
    {
        public int? SVNRevision
        {
            get;
            set;
        }

        public static LicenseLeaseResponse FromString(string str)
        {
            return EncUtils.DeserializeAndDecStr<LicenseLeaseResponse>(str);
        }
    }
}
