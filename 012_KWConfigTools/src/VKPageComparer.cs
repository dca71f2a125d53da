/*
 * Orders virtual keyboard page entries by URL without regard to case, for ArrayList.Sort through
 * the non-generic IComparer interface. A direction set at construction decides whether nulls and
 * URLs come first or last.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace KW_ConfigTools
{
    class VKPageComparer : IComparer
    {
        SortDirection m_direction;

        /// <summary>
        /// Leaves m_direction at the enum's default value.
        /// </summary>
        internal VKPageComparer()
        {
            // Automatically set the default = ascending
        }
        internal VKPageComparer(SortDirection direction)
        {
            m_direction = direction;
        }

        #region IComparer Members

        /// <summary>
        /// The casts throw InvalidCastException for anything that is not a VirtualKeyboardPageEntry
        /// or null. Any direction other than Ascending flips every result, including where nulls
        /// go.
        /// </summary>
        int IComparer.Compare(Object x, Object y)
        {
            VirtualKeyboardPageEntry vk1 = (VirtualKeyboardPageEntry)x;
            VirtualKeyboardPageEntry vk2 = (VirtualKeyboardPageEntry)y;
            if (vk1 == null && vk2 == null) return 0;
            if (vk1 == null && vk2 != null)
            {
                if (this.m_direction != SortDirection.Ascending) return 1;
                return -1;
            }
            if (vk1 != null && vk2 == null)
            {
                if (this.m_direction != SortDirection.Ascending) return -1;
                return 1;
            }
            else
            {
                if (this.m_direction != SortDirection.Ascending)
                {
                    return vk2.Url.ToLower().CompareTo(vk1.Url.ToLower());
                }
                else
                {
                    // Lowering both URLs first makes "/B" and "/a" compare as "/b" and "/a", so
                    // "/a" comes first in ascending order.
                    return vk1.Url.ToLower().CompareTo(vk2.Url.ToLower());
                }
            }
        }

        #endregion
    }
}
