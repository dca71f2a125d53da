/*
 * Wraps a single page URL, empty by default, which VKPageComparer sorts on. Clone returns a
 * separate entry with the same URL, so collection clones do not share entries.
 */
namespace KW_ConfigTools
{
    class VirtualKeyboardPageEntry
    {
        string int_page_url;

        internal VirtualKeyboardPageEntry()
        {
            this.int_page_url = string.Empty;
        }

        internal string Url
        {
            get
            {
                return this.int_page_url;
            }
            set
            {
                this.int_page_url = value;
            }
        }

        internal VirtualKeyboardPageEntry Clone()
        {
            return new VirtualKeyboardPageEntry
            {
                Url = this.Url
            };
        }
    }
}
