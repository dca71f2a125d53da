/*
 * Orders virtual keyboard domain entries by name without regard to case, for use with
 * ArrayList.Sort through the non-generic IComparer interface. A direction chosen at construction
 * decides whether nulls and names come first or last.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace KW_ConfigTools
{
    class VKDomainComparer : IComparer
    {
        SortDirection m_direction;

        /// <summary>
        /// Leaves m_direction at the enum's default value.
        /// </summary>
        internal VKDomainComparer()
        {
            // Automatically set the default = ascending
        }
        internal VKDomainComparer(SortDirection direction)
        {
            m_direction = direction;
        }

        #region IComparer Members

        /// <summary>
        /// Both arguments must be VirtualKeyboardDomainEntry or null, since the casts throw
        /// InvalidCastException for any other type. Any direction other than Ascending reverses the
        /// result, so under Ascending a null sorts before every entry.
        /// </summary>
        int IComparer.Compare(Object x, Object y)
        {
            VirtualKeyboardDomainEntry vk1 = (VirtualKeyboardDomainEntry)x;
            VirtualKeyboardDomainEntry vk2 = (VirtualKeyboardDomainEntry)y;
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
                    return vk2.Name.ToLower().CompareTo(vk1.Name.ToLower());
                }
                else
                {
                    // Names are lowered with the current culture before a culture-aware compare,
                    // so "Beta" and "alpha" give "alpha" first when ascending.
                    return vk1.Name.ToLower().CompareTo(vk2.Name.ToLower());
                }
            }
        }

        #endregion
    }
}
