/*
 * Moves a list of virtual keyboard domains between three places: the in-memory collection, rows of
 * the shared settings DataTable, and the registry under HKLM. Each domain carries its own page
 * list and keyboard layout values. Save_To_Table first deletes this prefix's entry, VK and page
 * rows, then writes one row per value with 1-based numbers in the value names, and Load_From_Table
 * reads the same names back. The 'Access List Count' and 'Access List Type' rows are not deleted
 * here and must already exist exactly once. PopulateTableFromRegistry fills a list from the
 * registry and then saves it to SubMain.Settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
    class VirtualKeyboardAccessList
    {
        /// <summary>
        /// Domain entries in order; the entry at index N-1 is written with N in its value names.
        /// </summary>
        VirtualKeyboardDomainCollection int_domains;
        /// <summary>
        /// Key path used both as the registry_key_path filter for table rows and as the subkey
        /// under SOFTWARE\location. Page rows live under this path plus \Pages.
        /// </summary>
        string ACL_prefix;

        /// <summary>
        /// Chains to the other constructor with null so the default prefix is used.
        /// </summary>
        internal VirtualKeyboardAccessList()
            : this(null)
        {
            ;
        }

        /// <summary>
        /// Tab and group passed to every row that Save_To_Table adds.
        /// </summary>
        kw_tabs lcl_tab = kw_tabs.virtual_keyboard;
        kw_xml_group lcl_group = kw_xml_group.virtual_keyboard;

        internal VirtualKeyboardAccessList(string AclPrefix)
        {
            // A null or empty prefix falls back to the built-in key path.
            this.ACL_prefix = string.IsNullOrEmpty(AclPrefix) ? "Interface\\VirtualKeyboardAccess" : AclPrefix;
            this.int_domains = new VirtualKeyboardDomainCollection();
        }

        internal string AclPrefix
        {
            get
            {
                return this.ACL_prefix;
            }
            set
            {
                this.ACL_prefix = value;
            }
        }
        
        internal VirtualKeyboardDomainCollection Domains
        {
            get
            {
                return this.int_domains;
            }
            set
            {
                this.int_domains = value;
            }
        }

        /// <summary>
        /// Deep copy: the prefix string is shared, while domains and their pages are cloned entry
        /// by entry. The new list's constructor first makes an empty collection, which the
        /// initializer then replaces.
        /// </summary>
        internal VirtualKeyboardAccessList Clone()
        {
            return new VirtualKeyboardAccessList
            {
                AclPrefix = this.AclPrefix,
                Domains = this.Domains.Clone()
            };
        }

        /// <summary>
        /// Removes this prefix's per-entry rows so that a shorter list does not leave rows behind
        /// from a longer earlier save. 'Access List Entry %' also catches the Page Count and Page
        /// Type rows, 'VK %' catches every keyboard layout row, and the third query catches the
        /// page URLs under \Pages. The count and type rows are left in place.
        /// </summary>
        private void Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            // Concatenating false yields "False", which the DataTable expression reads as a
            // boolean literal, so only rows not marked deprecated match.
            DataRow[] rows = settings_tbl.KwSettings.Select("registry_key_path = '" +
                this.ACL_prefix + "' AND registry_value_name LIKE 'Access List Entry %' AND " +
                "is_depricated = " + false);

            // Select returns an array, so deleting rows while looping does not shift the indices
            // being walked.
            for (int ctr = 0; ctr < rows.GetLength(0); ctr++)
            {
                rows[ctr].Delete();
            }

            rows = settings_tbl.KwSettings.Select("registry_key_path = '" +
                this.ACL_prefix + "' AND registry_value_name LIKE 'VK %' AND " +
                "is_depricated = " + false);

            for (int ctr = 0; ctr < rows.GetLength(0); ctr++)
            {
                rows[ctr].Delete();
            }

            rows = settings_tbl.KwSettings.Select("registry_key_path = '" +
                this.ACL_prefix + "\\Pages' AND registry_value_name LIKE 'Access List Entry %' AND " +
                "is_depricated = " + false);

            for (int ctr = 0; ctr < rows.GetLength(0); ctr++)
            {
                rows[ctr].Delete();
            }


            /*  Delete all matching rows then call AcceptChanges.
             *  This will completely remove the delated items from the data set.             
             */
            settings_tbl.KwSettings.AcceptChanges();
        }

        /// <summary>
        /// Writes the list to the table: it clears old entry rows, updates the existing count and
        /// type rows, then adds rows for every domain and page. For a second domain with two pages
        /// this adds 'Access List Entry 2', 'Access List Entry 2 Page Count' = 2, 'Access List
        /// Entry 2 Page Type' and the 'VK ... 2' rows. It also adds 'Access List Entry 2 Page 1'
        /// and 'Access List Entry 2 Page 2' under prefix\Pages.
        /// </summary>
        internal void Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] rows;
            int templong = 6;

            // Clearing runs and commits before the count and type checks, so if either check
            // throws, the old entry rows are already gone.
            this.Clear_From_Table(ref settings_tbl);

            // Save the entry count to the lockdown table
            rows = settings_tbl.KwSettings.Select("registry_key_path = '" +
                this.ACL_prefix + "' AND registry_value_name = 'Access List Count' AND " +
                "is_depricated = " + false);
            // Exactly one non-deprecated count row must exist; zero or several throw
            // KWConfigException.
            if (rows.Length == 1)
            {
                rows[0]["current_value"] = this.int_domains.Count;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(" + this.ACL_prefix +
                    "): not one 'Access List Count' entry.");
            }


            // Save the acl type
            rows = settings_tbl.KwSettings.Select("registry_key_path = '" + 
                this.ACL_prefix + "' AND registry_value_name = 'Access List Type' AND " + 
                "is_depricated = " + false);
            if (rows.GetLength(0) == 1)
            {
                // The domain collection's ACLType has no setter, so this writes the value set by
                // its field initializer.
                rows[0]["current_value"] = this.int_domains.ACLType;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(" + this.ACL_prefix + "): not one 'Access List Type' entry");
            }

            string temp;
            for (int ctr = 0; ctr < this.int_domains.Count; ctr++)
            {
                // Value names are 1-based: index 0 becomes 'Access List Entry 1'.
                temp = "Access List Entry " + (ctr + 1);
                VirtualKeyboardDomainEntry crnt_dmn = this.int_domains[ctr];
                settings_tbl.add_row(ACL_prefix, temp, "string", false, templong, lcl_tab,
                    lcl_group, string.Empty, string.Empty,
                    crnt_dmn.Name, false);
                settings_tbl.add_row(ACL_prefix, temp + " Page Count", "dword", false, templong, lcl_tab,
                    lcl_group, string.Empty, string.Empty,
                    crnt_dmn.Pages.Count, false);
                settings_tbl.add_row(ACL_prefix, temp + " Page Type", "dword", false, templong, lcl_tab,
                    lcl_group, string.Empty, string.Empty,
                    crnt_dmn.Pages.ACLType, false);

                settings_tbl.add_row(ACL_prefix, "VK Description " + (ctr + 1),
                    "string", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.EntryDescription, false);
                settings_tbl.add_row(ACL_prefix, "VK URL " + (ctr + 1),
                    "string", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardUrl, false);
                settings_tbl.add_row(ACL_prefix, "VK Element " + (ctr + 1),
                    "string", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardFormElement, false);
                settings_tbl.add_row(ACL_prefix, "VK Pos " + (ctr + 1),
                    "dword", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardPosition, false);
                settings_tbl.add_row(ACL_prefix, "VK X Custom " + (ctr + 1),
                    "dword", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardCustomX, false);
                settings_tbl.add_row(ACL_prefix, "VK Y Custom " + (ctr + 1),
                    "dword", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardCustomY, false);
                settings_tbl.add_row(ACL_prefix, "VK Width " + (ctr + 1),
                    "dword", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardWidth, false);
                settings_tbl.add_row(ACL_prefix, "VK Height " + (ctr + 1),
                    "dword", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardHeight, false);
                settings_tbl.add_row(ACL_prefix, "VK CloseBox " + (ctr + 1),
                    "dword", false, templong, lcl_tab, lcl_group, string.Empty, string.Empty,
                    crnt_dmn.VirtualKeyboardCloseBox, false);


                // Page rows go under the \Pages subpath, one per page in list order.
                for (int ctr1 = 0; ctr1 < this.int_domains[ctr].Pages.Count; ctr1++)
                {
                    settings_tbl.add_row(ACL_prefix + "\\Pages",
                        temp + " Page " + (ctr1 + 1), "string", false, templong, lcl_tab, 
                        lcl_group, string.Empty, string.Empty,
                        crnt_dmn.Pages[ctr1].Url, false);
                }
            }

            // Commits the added and edited rows so they are no longer pending changes.
            settings_tbl.KwSettings.AcceptChanges();

        }

        /// <summary>
        /// Rebuilds Domains from the rows Save_To_Table writes. Each value is applied only when
        /// exactly one matching row exists; otherwise the new entry keeps its constructor default,
        /// such as height 220 or width 795. The 'Access List Type' row is not read. Numeric values
        /// that fail to convert throw.
        /// </summary>
        internal void Load_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] rows;
            string temp;
            int count = 0, pagetotal = 0;
            int count1 = 0;

            ///  Get the entry count
            rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                "' AND registry_value_name = 'Access List Count' AND is_depricated = " +
                false);
            // A missing or duplicated count row throws before the existing list is touched.
            if (rows.GetLength(0) == 1)
            {
                count = Convert.ToInt32(rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_From_Table(" + this.ACL_prefix + "): not one 'Access List Count' entry");
            }


            /// Clear the domain list
            this.int_domains.Clear();
            
            /// Add the new entries to the domain list
            for (int ctr = 0; ctr < count; ctr++)
            {
                temp = "Access List Entry " + (ctr + 1);
                // Starts from constructor defaults, including a page collection of type 2, so
                // absent rows leave those values.
                VirtualKeyboardDomainEntry the_entry = new VirtualKeyboardDomainEntry();

                /// Get the domain name for this entry
                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = '" + temp +
                    "' AND is_depricated = " + false);
                if (rows.GetLength(0) == 1)
                {
                    the_entry.Name = rows[0]["current_value"].ToString();
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = '" + temp + " Page Type" +
                    "' AND is_depricated = " + false);
                if (rows.GetLength(0) == 1)
                {
                    // Page type goes through int.Parse on the text, while the layout values go
                    // through Convert.ToInt32 on the stored object.
                    the_entry.Pages.ACLType = int.Parse(rows[0]["current_value"].ToString(),
                        SubMain.NumberFormat);
                }


                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK URL " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.VirtualKeyboardUrl = rows[0]["current_value"].ToString();
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK Element " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.VirtualKeyboardFormElement = rows[0]["current_value"].ToString();
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK Pos " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.VirtualKeyboardPosition =
                        Convert.ToInt32(rows[0]["current_value"],
                        SubMain.NumberFormat);
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK X Custom " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.VirtualKeyboardCustomX =
                        Convert.ToInt32(rows[0]["current_value"],
                        SubMain.NumberFormat);
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK Y Custom " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.VirtualKeyboardCustomY =
                        Convert.ToInt32(rows[0]["current_value"],
                        SubMain.NumberFormat);
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK Width " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    // The width and height setters clamp to 10 through 2050, so a stored 3000
                    // loads as 2050.
                    the_entry.VirtualKeyboardWidth =
                        Convert.ToInt32(rows[0]["current_value"],
                        SubMain.NumberFormat);
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK Height " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.VirtualKeyboardHeight =
                        Convert.ToInt32(rows[0]["current_value"],
                        SubMain.NumberFormat);
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK Description " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.EntryDescription = rows[0]["current_value"].ToString();
                }

                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = 'VK CloseBox " + (ctr + 1) +
                    "' AND is_depricated = " + false);
                if (rows.Length == 1)
                {
                    the_entry.VirtualKeyboardCloseBox =
                        Convert.ToInt32(rows[0]["current_value"],
                        SubMain.NumberFormat);
                }


                /// Get the count of the pages in this domain
                rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                    "' AND registry_value_name = '" + temp + " Page Count" +
                    "' AND is_depricated = " + false);
                if (rows.GetLength(0) == 1)
                {
                    pagetotal = int.Parse(rows[0]["current_value"].ToString(),
                        SubMain.NumberFormat);
                }

                /// Get the entries that are in this domain.
                for (int ctr1 = 0; ctr1 < pagetotal; ctr1++)
                {
                    rows = settings_tbl.KwSettings.Select("registry_key_path = '" + this.ACL_prefix +
                        "\\Pages" + "' AND registry_value_name = '" +
                        temp + " Page " + (ctr1 + 1) +
                        "' AND is_depricated = " + false);
                    // A missing page row still adds an empty URL, so later pages keep their
                    // 1-based positions.
                    if (rows.GetLength(0) == 1)
                    {
                        the_entry.Pages.Add(rows[0]["current_value"].ToString());
                    }
                    else
                    {
                        the_entry.Pages.Add(string.Empty);
                    }
                }

                // Entries are appended in index order, matching the order in which Save_To_Table
                // writes them.
                this.int_domains.Add(the_entry);
            }
        }


        /// <summary>
        /// Uses a fresh list with the default prefix; the filled list is dropped once it has been
        /// saved to SubMain.Settings.
        /// </summary>
        internal static void PopulateTableFromRegistry(string location)
        {
            VirtualKeyboardAccessList LoadingACL = new VirtualKeyboardAccessList();
            PopulateTableFromRegistry(ref LoadingACL, location);            
        }

        /// <summary>
        /// Reads the same value names from HKLM\SOFTWARE\location\prefix and appends the entries to
        /// LoadingACL.Domains, which is not cleared first. It then saves the whole list to
        /// SubMain.Settings. Because Save_To_Table clears this prefix's entry rows first, the table
        /// ends up with this list's rows in place of the old ones.
        /// </summary>
        internal static void PopulateTableFromRegistry(ref VirtualKeyboardAccessList LoadingACL, string location)
        {
            Microsoft.Win32.RegistryKey domainlist;
            domainlist = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine,
                "SOFTWARE\\" + location + "\\" + LoadingACL.AclPrefix, false, false);
            // With no such key the method returns and the table is left unchanged.
            if (domainlist == null)
            {
                return;
            }

            // A missing count reads as 0, so no entries are added, yet Save_To_Table still runs
            // and clears the prefix's entry rows.
            int count = Convert.ToInt32(domainlist.GetValue("Access List Count", 0),
                SubMain.NumberFormat);
            for (int ctr = 0; ctr < count; ctr++)
            {
                string temp = "Access List Entry " + (ctr + 1);
                VirtualKeyboardDomainEntry the_entry = new VirtualKeyboardDomainEntry();

                the_entry.Name = domainlist.GetValue(temp, string.Empty).ToString();
                // Registry defaults differ from the constructor's: page type 2, height and width
                // 500, position 0.
                the_entry.Pages.ACLType = Convert.ToInt32(domainlist.GetValue(temp + " Page Type", 
                    2));

                the_entry.EntryDescription = domainlist.GetValue("VK Description " + (ctr + 1), string.Empty).ToString();
                the_entry.VirtualKeyboardFormElement = domainlist.GetValue("VK Element " + (ctr + 1), string.Empty).ToString();
                the_entry.VirtualKeyboardHeight = Convert.ToInt32(domainlist.GetValue("VK Height " + (ctr + 1), 500), SubMain.NumberFormat);
                the_entry.VirtualKeyboardPosition = Convert.ToInt32(domainlist.GetValue("VK Pos " + (ctr + 1), 0), SubMain.NumberFormat);
                the_entry.VirtualKeyboardCustomX = Convert.ToInt32(domainlist.GetValue("VK X Custom " + (ctr + 1), 0), SubMain.NumberFormat);
                the_entry.VirtualKeyboardCustomY = Convert.ToInt32(domainlist.GetValue("VK Y Custom " + (ctr + 1), 0), SubMain.NumberFormat);
                the_entry.VirtualKeyboardUrl = domainlist.GetValue("VK URL " + (ctr + 1), string.Empty).ToString();
                the_entry.VirtualKeyboardWidth = Convert.ToInt32(domainlist.GetValue("VK Width " + (ctr + 1), 500), SubMain.NumberFormat);
                the_entry.VirtualKeyboardCloseBox = Convert.ToInt32(domainlist.GetValue("VK CloseBox " + (ctr + 1), 0), SubMain.NumberFormat);


                // The Pages subkey is opened on each pass. If it is missing, no page is added, so
                // Pages.Count can end up below the stored count.
                int page_total = Convert.ToInt32(domainlist.GetValue(temp + " Page Count", 0));
                for (int ctr2 = 0; ctr2 < page_total; ctr2++)
                {
                    Microsoft.Win32.RegistryKey page_key = domainlist.OpenSubKey("Pages");
                    if (page_key != null)
                    {
                        the_entry.Pages.Add(page_key.GetValue(temp + " Page " + (ctr2 + 1), string.Empty).ToString());
                    }
                }

                LoadingACL.Domains.Add(the_entry);
            }

            // Save_To_Table throws if the table lacks the count or type row for this prefix.
            LoadingACL.Save_To_Table(ref SubMain.Settings);
        }

    }
}
