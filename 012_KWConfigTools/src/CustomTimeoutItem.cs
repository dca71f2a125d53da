/*
 * Pairs a page URL with a timeout value for that page, both stored and returned exactly as given.
 */
namespace KW_ConfigTools
{
    // Custom timeout config item
    //

    internal class CustomTimeoutItem
    {
        // Page
        private string sPageUrl;

        // Page Timeout
        private int iPageTimeOut;

        // Constructer / Deconstructer
        //

        internal CustomTimeoutItem()
        {
            // The page starts as an empty string rather than null, and the timeout starts at 0.
            sPageUrl = string.Empty;
        }

        ~CustomTimeoutItem()
        {
            sPageUrl = string.Empty;
            iPageTimeOut = 0;
        }

        internal string Page
        {
            set
            {
                sPageUrl = value;
            }

            get
            {
                return sPageUrl;
            }
        }

        /// <summary>
        /// No unit or range is enforced, so zero or negative values are kept as set.
        /// </summary>
        internal int Page_Timeout
        {
            set
            {
                iPageTimeOut = value;
            }

            get
            {
                return iPageTimeOut;
            }
        }
    }
}
