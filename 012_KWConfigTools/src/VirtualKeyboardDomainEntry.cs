/*
 * Holds the settings for one domain: its name, a description, the keyboard page URL and form
 * element, a position code with custom X and Y, width, height, a close box value, and its own page
 * collection. Width and height are kept within 10 to 2050 by their setters. Clone copies every
 * value and deep-copies the pages, so edits to a copy leave the source alone.
 */
namespace KW_ConfigTools
{
    class VirtualKeyboardDomainEntry
    {
        string _vk_url,
            _vk_element;
        int _vk_height;
        int _vk_width;
        int _vk_pos;
        int _vk_pos_x;
        int _vk_pos_y;
        string _vk_desc;
        int _vk_closebox;

        #region CONSTRUCTOR
        /// <summary>
        /// These defaults remain whenever Load_From_Table finds no row for a value: height 220,
        /// width 795, position 6, custom offsets and close box 0, empty strings, and an empty page
        /// collection of type 2.
        /// </summary>
        internal VirtualKeyboardDomainEntry()
        {
            this._vk_url = string.Empty;
            this._vk_element = string.Empty;
            this._vk_height = 220;
            this._vk_width = 795;
            this.domain_name = string.Empty;
            this._vk_pos = 6;
            this._vk_pos_x = 0;
            this._vk_pos_y = 0;
            this._vk_desc = string.Empty;
            this._vk_closebox = 0;
            this.int_acl_pages = new VirtualKeyboardPageCollection();
        }
        #endregion


        #region PROPERTIES
        internal string EntryDescription
        {
            get
            {
                return this._vk_desc;
            }
            set
            {
                this._vk_desc = value;
            }
        }

        internal string VirtualKeyboardUrl
        {
            get
            {
                return this._vk_url;
            }
            set
            {
                this._vk_url = value;
            }
        }
        internal string VirtualKeyboardFormElement
        {
            get
            {
                return this._vk_element;
            }
            set
            {
                this._vk_element = value;
            }
        }
        internal int VirtualKeyboardHeight
        {
            get
            {
                return this._vk_height;
            }
            set
            {
                // Values below 10 become 10 and values above 2050 become 2050, so 5 is stored as
                // 10 and 3000 as 2050.
                if (value < 10)
                {
                    value = 10;
                }
                if (value > 2050)
                {
                    value = 2050;
                }
                this._vk_height = value;
            }
        }
        internal int VirtualKeyboardWidth
        {
            get
            {
                return this._vk_width;
            }
            set
            {
                // Same clamp as height.
                if (value < 10)
                {
                    value = 10;
                }
                if (value > 2050)
                {
                    value = 2050;
                }
                this._vk_width = value;
            }
        }
        /// <summary>
        /// Stored without any range check, unlike width and height.
        /// </summary>
        internal int VirtualKeyboardPosition
        {
            get
            {
                return this._vk_pos;
            }
            set
            {
                this._vk_pos = value;
            }
        }
        internal int VirtualKeyboardCustomX
        {
            get
            {
                return this._vk_pos_x;
            }
            set
            {
                this._vk_pos_x = value;
            }
        }
        internal int VirtualKeyboardCustomY
        {
            get
            {
                return this._vk_pos_y;
            }
            set
            {
                this._vk_pos_y = value;
            }
        }
        internal int VirtualKeyboardCloseBox
        {
            get
            {
                return this._vk_closebox;
            }
            set
            {
                this._vk_closebox = value;
            }
        }

        string domain_name;
        /// <summary>
        /// This is the value VKDomainComparer sorts on and the value Save_To_Table writes as
        /// 'Access List Entry N'.
        /// </summary>
        internal string Name
        {
            get
            {
                return this.domain_name;
            }
            set
            {
                this.domain_name = value;
            }
        }

        VirtualKeyboardPageCollection int_acl_pages;
        /// <summary>
        /// The setter replaces the whole collection, so two entries assigned the same object share
        /// one page list.
        /// </summary>
        internal VirtualKeyboardPageCollection Pages
        {
            get
            {
                return this.int_acl_pages;
            }
            set
            {
                this.int_acl_pages = value;
            }
        }
        #endregion

        /// <summary>
        /// CustomX and CustomY are copied along with the other settings.
        /// </summary>
        internal VirtualKeyboardDomainEntry Clone()
        {
            // Setters run inside the initializer, so the clamps apply again but leave in-range
            // values unchanged. The constructor's page collection is replaced by the cloned one.
            return new VirtualKeyboardDomainEntry
            {
                Name = this.Name,
                Pages = this.Pages.Clone(),
                VirtualKeyboardFormElement = this.VirtualKeyboardFormElement,
                VirtualKeyboardHeight = this.VirtualKeyboardHeight,
                VirtualKeyboardUrl = this.VirtualKeyboardUrl,
                VirtualKeyboardWidth = this.VirtualKeyboardWidth,
                VirtualKeyboardPosition = this.VirtualKeyboardPosition,
                VirtualKeyboardCustomX = this.VirtualKeyboardCustomX,
                VirtualKeyboardCustomY = this.VirtualKeyboardCustomY,
                EntryDescription = this.EntryDescription,
                VirtualKeyboardCloseBox = this.VirtualKeyboardCloseBox
            };
        }
    }
}
