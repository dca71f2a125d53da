namespace DormeRo.Licensing
{
    /// <summary>
    /// These explicit numbers differ from LicenseTypes; for example, LicenseServer is 5 here.
    /// </summary>
    internal enum KWLicenseTypes
    {
        SingleUser = 0x00,
        MultiUser = 0x01,
        Volume = 0x02,
        Server = 0x03,
        Short = 0x04,
        LicenseServer = 0x05,
        // Not a licence type: the type could not be determined (FormKWLicense).
        UNKNOWN = -1
    };

    // product identifier
    internal enum ProductCodes
    {
        /// <summary>
        /// Single-bit values, so codes can be combined as flags, such as KWK|KWB = 0x05.
        /// </summary>
        KWK = 0x04,
        KWL = 0x02,
        KWB = 0x01
    };

    /// <summary>
    /// Same names as ProductCodes but with sequential values; KWK is 0 here and 4 there.
    /// </summary>
    internal enum ProductTypes
    {
        KWK = 0x00,
        KWL = 0x01,
        KWB = 0x02
    };
}
