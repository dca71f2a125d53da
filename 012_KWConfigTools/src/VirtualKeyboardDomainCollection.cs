/*
 * Holds virtual keyboard domain entries in an ArrayList with a fixed list type of 1. It supports
 * indexed access, adding by entry or by name, removal, a case-insensitive sort by name, swapping
 * two positions and a deep clone. VirtualKeyboardAccessList reads Count and the indexer to write
 * rows, and adds entries while loading.
 */
using System;
using System.Collections;

namespace KW_ConfigTools
{
    class VirtualKeyboardDomainCollection
    {
        ArrayList int_domain_list;
        /// <summary>
        /// Only the finalizer changes this; there is no setter.
        /// </summary>
        int int_domain_type = 1;

        #region CONSTRUCTOR/DESTRUCTOR
        internal VirtualKeyboardDomainCollection()
        {
            this.int_domain_list = new ArrayList();
        }

        ~VirtualKeyboardDomainCollection()
        {
            this.int_domain_type = 0;
            this.int_domain_list.Clear();
        }
        #endregion


        #region PROPERTIES
        /// <summary>
        /// Reads cast to VirtualKeyboardDomainEntry, and the setter and both Add methods only
        /// accept or build that type.
        /// </summary>
        internal VirtualKeyboardDomainEntry this[int index]
        {
            get
            {
                return (VirtualKeyboardDomainEntry)this.int_domain_list[index];
            }
            set
            {
                this.int_domain_list[index] = value;
            }
        }     

        internal int ACLType
        {
            get
            {
                return this.int_domain_type;
            }
        }

        internal int Count
        {
            get
            {
                return this.int_domain_list.Count;
            }
        }
        #endregion


        #region FUNCTIONS

        /// <summary>
        /// Returns the index that ArrayList.Add assigned, which equals the previous Count.
        /// </summary>
        internal int Add(VirtualKeyboardDomainEntry DomainToAdd)
        {
            return this.int_domain_list.Add(DomainToAdd);
        }

        /// <summary>
        /// Builds an entry with constructor defaults and only the name set.
        /// </summary>
        internal void Add(string Domain)
        {
            VirtualKeyboardDomainEntry the_entry = new VirtualKeyboardDomainEntry();
            the_entry.Name = Domain;
            this.int_domain_list.Add(the_entry);
        }

        internal void RemoveAt(int index)
        {
            this.int_domain_list.RemoveAt(index);
        }

        /// <summary>
        /// Uses the comparer's parameterless constructor, so the direction is the enum's default
        /// value.
        /// </summary>
        internal void Sort()
        {
            VKDomainComparer vkDomainComparer = new VKDomainComparer();
            this.int_domain_list.Sort(vkDomainComparer);
        }

        /// <summary>
        /// Does nothing when the list has fewer than two items, when an index is not below Count,
        /// or when the indices are equal. Removing the higher index first keeps the lower one
        /// valid: [A,B,C] with Swap(0,2) goes to [A,B], then [B], then [C,B], then [C,B,A].
        /// Negative indices pass the check and make the ArrayList throw.
        /// </summary>
        internal void Swap(int index_1, int index_2)
        {
            if (this.int_domain_list.Count > 1 && this.int_domain_list.Count > index_1 && this.int_domain_list.Count > index_2)
            {
                VirtualKeyboardDomainEntry temp1 = (VirtualKeyboardDomainEntry)this.int_domain_list[index_1];
                VirtualKeyboardDomainEntry temp2 = (VirtualKeyboardDomainEntry)this.int_domain_list[index_2];

                if (index_1 < index_2)
                {
                    this.int_domain_list.RemoveAt(index_2);
                    this.int_domain_list.RemoveAt(index_1);
                    this.int_domain_list.Insert(index_1, temp2);
                    this.int_domain_list.Insert(index_2, temp1);
                }
                else if (index_1 > index_2)
                {
                    this.int_domain_list.RemoveAt(index_1);
                    this.int_domain_list.RemoveAt(index_2);
                    this.int_domain_list.Insert(index_2, temp1);
                    this.int_domain_list.Insert(index_1, temp2);
                }
            }
        }

        /// <summary>
        /// Each entry is cloned along with its pages; the new collection keeps list type 1 from its
        /// field initializer.
        /// </summary>
        internal VirtualKeyboardDomainCollection Clone()
        {
            VirtualKeyboardDomainCollection new_vk_dmn_clctn = new VirtualKeyboardDomainCollection();
            for (int ctr = 0; ctr < this.Count; ctr++)
            {
                new_vk_dmn_clctn.Add(this[ctr].Clone());
            }

            return new_vk_dmn_clctn;
        }

        internal void Clear()
        {
            this.int_domain_list.Clear();
        }
        #endregion

    }
}
