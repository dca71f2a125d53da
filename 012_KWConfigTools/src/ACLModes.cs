using System.Windows.Forms;


namespace KW_ConfigTools
{
    // modes for BrowsingACL
    internal enum ACLModes
    {
        /// <summary>
        /// Zero is the default, so an unset mode means no list is applied.
        /// </summary>
        NoRestrictions = 0,
        WhiteList = 1,
        BlackList = 2,
        // The name SecurityAudit uses for a list that restricts nothing.
        Disabled = NoRestrictions
    }
}
