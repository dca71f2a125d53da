/*
 * Keeps an ordered list of page URLs for one domain, together with a settable list type that
 * defaults to 2. Save_To_Table writes that type as the domain's Page Type and each URL as a
 * numbered page row. Sort orders pages by URL without regard to case, Swap exchanges two
 * positions, and Clone copies the type and every page.
 */
using System;
using System.Collections;

namespace KW_ConfigTools
{
    class VirtualKeyboardPageCollection
    {
        int int_page_type;
        ArrayList int_page_list;

        #region CONSTRUCTOR/DESTRUCTOR
        internal VirtualKeyboardPageCollection()
        {
            // Default type 2 matches the registry default used when 'Page Type' is missing.
            this.int_page_type = 2;
            this.int_page_list = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object.
        /// </summary>
        ~VirtualKeyboardPageCollection()
        {
            this.int_page_list.Clear();
            this.int_page_type = 0;
        }
        #endregion


        #region PROPERTIES

            #region INDEXING
            internal VirtualKeyboardPageEntry this[int index]
            {
                get
                {
                    return (VirtualKeyboardPageEntry)this.int_page_list[index];
                }
                set
                {
                    this.int_page_list[index] = value;
                }
            }
            #endregion



            internal int ACLType
            {
                get
                {
                    return this.int_page_type;
                }
                set
                {
                    this.int_page_type = value;
                }
            }



            internal int Count
            {
                get
                {
                    return this.int_page_list.Count;
                }
            }

        #endregion


        #region FUNCTIONS
            internal int Add(VirtualKeyboardPageEntry PageToAdd)
            {
                return this.int_page_list.Add(PageToAdd);
            }

            /// <summary>
            /// Wraps the string in a new page entry and returns its index. An empty string is added
            /// as is, which Load_From_Table uses to hold a missing page's place.
            /// </summary>
            internal int Add(string Page)
            {
                VirtualKeyboardPageEntry the_entry = new VirtualKeyboardPageEntry();
                the_entry.Url = Page;
                return this.int_page_list.Add(the_entry);
            }

            internal void RemoveAt(int index)
            {
                this.int_page_list.RemoveAt(index);
            }

            /// <summary>
            /// The sort direction follows the default value of the direction enum, since no
            /// direction is passed.
            /// </summary>
            internal void Sort()
            {
                VKPageComparer vkPageComparer = new VKPageComparer();
                this.int_page_list.Sort(vkPageComparer);
            }

            /// <summary>
            /// Same rules as the domain collection's Swap. [P,Q] with Swap(1,0) removes index 1 and
            /// then index 0, inserts Q at 0 and then P at 1, giving [Q,P].
            /// </summary>
            internal void Swap(int index_1, int index_2)
            {
                if (this.int_page_list.Count > 1 && this.int_page_list.Count > index_1 && this.int_page_list.Count > index_2)
                {
                    VirtualKeyboardPageEntry temp1 = (VirtualKeyboardPageEntry)this.int_page_list[index_1];
                    VirtualKeyboardPageEntry temp2 = (VirtualKeyboardPageEntry)this.int_page_list[index_2];

                    if (index_1 < index_2)
                    {
                        this.int_page_list.RemoveAt(index_2);
                        this.int_page_list.RemoveAt(index_1);
                        this.int_page_list.Insert(index_1, temp2);
                        this.int_page_list.Insert(index_2, temp1);
                    }
                    else if (index_1 > index_2)
                    {
                        this.int_page_list.RemoveAt(index_1);
                        this.int_page_list.RemoveAt(index_2);
                        this.int_page_list.Insert(index_2, temp1);
                        this.int_page_list.Insert(index_1, temp2);
                    }
                }
            }

            /// <summary>
            /// The type is copied explicitly because the new collection starts at 2; pages are
            /// cloned one by one.
            /// </summary>
            internal VirtualKeyboardPageCollection Clone()
            {
                VirtualKeyboardPageCollection new_vk_pg_clctn = new VirtualKeyboardPageCollection();
                new_vk_pg_clctn.ACLType = this.ACLType;
                for (int ctr = 0; ctr < this.Count; ctr++)
                {
                    new_vk_pg_clctn.Add(this[ctr].Clone());
                }

                return new_vk_pg_clctn;
            }

            internal void Clear()
            {
                this.int_page_list.Clear();
            }
        #endregion
    }
}
