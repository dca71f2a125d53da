namespace DormeRo.Licensing
{
    /// <summary>
    /// Numbered by position; this is a separate numbering from KWLicenseTypes.
    /// </summary>
    internal enum LicenseTypes
    {
        SingleUser,
        MultiUser,
        Volume,
        TimeLimited,
        Subscription,
        LicenseServer,
        // A full 16-digit KWK licence: bound to the System ID, checked like a time-limited one.
        FullKWK,
    };

    internal enum ProxyModes
    {
        NoProxy,
        DefaultProxy,
        CustomProxy
    };

    internal enum ProductModels
    {
        DormeRoLite,
        DormeRoBasic,
        DormeRoRemoteMonitoring,
        DormeRoFull,
        DormeRoBrowser
    };
}
