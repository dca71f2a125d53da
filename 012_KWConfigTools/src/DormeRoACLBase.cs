/*
 * Holds an ordered list of ACL domains, each with its own page list, plus a list-wide mode, and
 * moves them between the Windows registry, a settings DataTable and in-memory collection calls.
 * Subclasses supply the registry key and value names through the abstract properties; any of them
 * left null switches that part of the load, save, clear or validation off. Value-name templates
 * take the 1-based domain number as {0} and the 1-based page number as {1}, with {1} formatted as
 * 0 for domain-level values. SaveToTable calls ClearFromTable first, so rows from an earlier,
 * longer list are removed before the current list is written. The validator members use the same
 * names and templates to decide whether a given registry setting belongs to this list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Data;
using System.Text.RegularExpressions;

namespace KW_ConfigTools
{
    /// <summary>
    /// Base for one kind of domain/page access list: it is at once the list itself, its storage
    /// mapping and a setting validator, so a subclass only fills in the name properties and the
    /// flag fields.
    /// </summary>
    internal abstract class DormeRoACLBase : ICloneable, IComparable, IComparable<DormeRoACLBase>, System.Collections.IComparer, IComparer<DormeRoACLBase>, IEnumerator<ACLDomain>, IDisposable, System.Collections.IEnumerator, System.Collections.ICollection, ICollection<ACLDomain>, IEnumerable<ACLDomain>, System.Collections.IEnumerable, IXmlSettingValidator2, IXmlSettingValidator
    {
        /// <summary>
        /// When set, LoadFromRegistry ignores the root key it is given, and the flag is passed on
        /// to every row SaveToTable adds.
        /// </summary>
        protected bool _fixedLocation;
        /// <summary>
        /// Passed unchanged to add_row for each row this list creates in the settings table.
        /// </summary>
        protected bool _isDeprecated;
        protected bool _isSuperSecret;
        /// <summary>
        /// List-wide mode, reset to NoRestrictions by the constructor and by Initialize, and stored
        /// as a dword under _aclTypeValName.
        /// </summary>
        ACLModes _aclMode;
        /// <summary>
        /// Domains in storage order; position i is saved under domain number i + 1.
        /// </summary>
        List<ACLDomain> _domList;
        /// <summary>
        /// Registry value name of the list-wide mode; null means the mode is neither loaded nor
        /// saved.
        /// </summary>
        protected abstract string _aclTypeValName { get; set; }
        protected abstract string _domCountValName { get; set; }
        /// <summary>
        /// Value-name template of each domain's name, formatted with the domain number as {0}.
        /// </summary>
        protected abstract string _domEntryValTemp { get; set; }
        protected abstract string _domTypeValTemp { get; set; }
        /// <summary>
        /// Returned by GetSettingInfo and passed to add_row for every row this list adds.
        /// </summary>
        protected byte _productType = 7;
        protected kw_tabs _tabLocation = kw_tabs.no_tab;
        protected abstract string _pgCountValTemp { get; set; }
        /// <summary>
        /// Subkey-name template holding the page entries, relative to the base key; in the registry
        /// loader an empty string means the pages sit directly in the base key.
        /// </summary>
        protected abstract string _pgEntryKeyTemp { get; set; }
        protected abstract string _pgEntryValTemp { get; set; }
        /// <summary>
        /// Subkey under the root key holding every value of this list; null turns off loading,
        /// saving, clearing and validation.
        /// </summary>
        protected abstract string _baseRegKeyName { get; set; }
        protected abstract kw_xml_group _xmlGroup { get; set; }
        public virtual ACLModes ListMode
        {
            get { return _aclMode; }
            set { _aclMode = value; }
        }
        /// <summary>
        /// Positional access with no bounds check of its own, so a bad index throws from the
        /// underlying List.
        /// </summary>
        public ACLDomain this[int index]
        {
            get { return _domList[index]; }
        }
        /// <summary>
        /// Case-insensitive lookup by name that returns null when absent; a null or empty name
        /// throws from IndexOf.
        /// </summary>
        public ACLDomain this[string domainName]
        {
            get
            {
                int index = IndexOf(domainName);
                if (index == -1) return null;
                return _domList[index];
            }
        }
        public DormeRoACLBase()
        {
            _aclMode = ACLModes.NoRestrictions;
            _domList = new List<ACLDomain>();
        }
        /// <summary>
        /// Both loaders call this first, so a load replaces the current content rather than merging
        /// into it.
        /// </summary>
        public void Initialize()
        {
            ListMode = ACLModes.NoRestrictions;
            _domList.Clear();
        }
        public virtual void LoadFromRegistry(RegistryKey kwRootKey)
        {
            // Returns before Initialize, so a list with no base key keeps whatever it held.
            if (_baseRegKeyName == null) return;
            Initialize();
            RegistryKey dormeroRegKey;
            // Fixed-location lists are always read from SOFTWARE\DormeRo under HKLM, whatever root
            // key is passed in.
            if (_fixedLocation)
            {
                dormeroRegKey= CS_Utility_Lib.RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, "SOFTWARE\\DormeRo", false, false);
            }
            else
            {
                dormeroRegKey = kwRootKey;
            }
            // A missing root key, or a missing fixed-location key, leaves the list empty after
            // Initialize.
            if (dormeroRegKey == null) return;
            // The using block owns only the opened subkey; the root key passed in is left open for
            // the caller.
            using (RegistryKey prefsKey = dormeroRegKey.OpenSubKey(_baseRegKeyName))
            {
                if (prefsKey == null) return;
                object retVal = null;
                if (_aclTypeValName != null)
                {
                    // A missing value reads as 0, and a value of another registry type or a number
                    // outside ACLModes also falls back to 0.
                    retVal = prefsKey.GetValue(_aclTypeValName, 0);
                    if (retVal == null || !(retVal is int)) retVal = 0;
                    if (!Enum.IsDefined(typeof(ACLModes), retVal)) retVal = 0;
                    ListMode = (ACLModes)(int)retVal;
                }
                int domainCount = 0;
                if (_domCountValName != null)
                {
                    // A missing or non-dword count reads as 0, and any count below 1 ends the load
                    // with an empty list.
                    retVal = prefsKey.GetValue(_domCountValName, 0);
                    if (retVal == null || !(retVal is int)) retVal = 0;
                    domainCount = (int)retVal;
                }
                if (domainCount < 1) return;

                // Domains are numbered from 1, so a count of 3 reads entries formatted with 1, 2
                // and 3.
                for (int ai = 1; ai <= domainCount; ai++)
                {
                    ACLDomain dom = new ACLDomain();
                    if (_domEntryValTemp != null)
                    {
                        // A missing, non-string or empty name skips the whole domain, so the list
                        // ends up shorter than the stored count; for example, a count of 3 with
                        // entry 2 missing yields two domains, which SaveToTable later writes back
                        // as numbers 1 and 2.
                        retVal = prefsKey.GetValue(string.Format(_domEntryValTemp, ai, 0), null);
                        if (retVal == null || !(retVal is string)) continue;
                        dom.DomainName = (string)retVal;
                        if (dom.DomainName.Length < 1) continue;
                    }
                    if (_domTypeValTemp != null)
                    {
                        // A missing or invalid page mode defaults to WhiteList, and NoRestrictions
                        // is turned into WhiteList too, so a loaded domain always has a
                        // restrictive page mode.
                        retVal = prefsKey.GetValue(string.Format(_domTypeValTemp, ai, 0), (int)ACLModes.WhiteList);//default is white
                        if (retVal == null || !(retVal is int)) retVal = (int)ACLModes.WhiteList;
                        if (!Enum.IsDefined(typeof(ACLModes), retVal)) retVal = (int)ACLModes.WhiteList;
                        dom.PageMode = (ACLModes)(int)retVal;
                        if (dom.PageMode == ACLModes.NoRestrictions) dom.PageMode = ACLModes.WhiteList;
                    }
                    int pageCount = 0;
                    if (_pgCountValTemp != null)
                    {
                        // Per-domain page count, also formatted with the domain number and 0;
                        // anything but a positive dword means no pages are read.
                        retVal = prefsKey.GetValue(string.Format(_pgCountValTemp, ai, 0), 0);
                        if (retVal == null || !(retVal is int)) retVal = 0;
                        pageCount = (int)retVal;
                    }
                    if (pageCount >= 1 && _pgEntryKeyTemp != null && _pgEntryValTemp != null)
                    {
                        // With an empty key template the page values are read from prefsKey
                        // itself; otherwise from a subkey named by the template formatted with the
                        // domain number and 0, which may not exist.
                        RegistryKey tmpRegKey = _pgEntryKeyTemp.Length > 0 ? prefsKey.OpenSubKey(string.Format(_pgEntryKeyTemp, ai, 0)) : prefsKey;
                        try
                        {
                            if (tmpRegKey != null)
                            {
                                // Page values are formatted with both the domain number and the
                                // page number, each counted from 1.
                                for (int ei = 1; ei <= pageCount; ei++)
                                {
                                    ACLPage page = new ACLPage();
                                    retVal = tmpRegKey.GetValue(string.Format(_pgEntryValTemp, ai, ei), null);
                                    // Missing, non-string or empty page entries are skipped, so
                                    // the domain can end up with fewer pages than its count.
                                    if (retVal == null || !(retVal is string)) continue;
                                    page.PageName = (string)retVal;
                                    if (page.PageName.Length < 1) continue;
                                    dom.Add(page);
                                }
                            }
                        }
                        finally
                        {
                            // Only a subkey opened here is closed; prefsKey is left to the
                            // enclosing using block.
                            if (tmpRegKey != null && tmpRegKey != prefsKey) tmpRegKey.Close();
                        }
                    }
                    // The domain is added even when no page was read.
                    Add(dom);
                }
            }
        }
        /// <summary>
        /// Mirrors LoadFromRegistry but reads the current_value column of settings-table rows,
        /// matched on registry_key_path and registry_value_name, instead of registry values.
        /// </summary>
        public virtual void LoadFromTable(Settings_Table st)
        {
            if (_baseRegKeyName == null) return;
            Initialize();
            DataRow[] rows = null;
            object retVal = null;
            if (_aclTypeValName != null)
            {
                // If several rows match, each is applied in turn and the last one wins.
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + _aclTypeValName + "'");
                if (rows.Length > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        retVal = row[st.current_value];
                        // Non-int or undefined values fall back to 0, and no matching row means
                        // NoRestrictions.
                        if (retVal == null || !(retVal is int)) retVal = 0;
                        if (!Enum.IsDefined(typeof(ACLModes), retVal)) retVal = 0;
                        ListMode = (ACLModes)(int)retVal;
                    }
                }
                else
                {
                    ListMode = ACLModes.NoRestrictions;
                }
            }
            int domainCount = 0;
            if (_domCountValName != null)
            {
                // A missing or non-int count row gives 0, and any count below 1 leaves the list
                // empty.
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + _domCountValName + "'");
                if (rows.Length > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        retVal = row[st.current_value];
                        if (retVal == null || !(retVal is int)) retVal = 0;
                        domainCount = (int)retVal;
                    }
                }
                else
                {
                    domainCount = 0;
                }
            }
            if (domainCount < 1) return;
            for (int ai = 1; ai <= domainCount; ai++)
            {
                ACLDomain dom = new ACLDomain();
                if (_domEntryValTemp != null)
                {
                    // Table rows are keyed by the base key path itself, not by a separate root, so
                    // _fixedLocation plays no part in this lookup.
                    rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + string.Format(_domEntryValTemp, ai, 0) + "'");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            retVal = row[st.current_value];
                            // This continue only skips the row; whether the domain is dropped is
                            // decided by the empty-name check after the loop.
                            if (retVal == null || !(retVal is string)) continue;
                            dom.DomainName = (string)retVal;
                        }
                    }
                    else
                    {
                        dom.DomainName = null;
                    }
                    // A domain with no name row, or with a null or empty name, is skipped, as in
                    // the registry loader.
                    if (string.IsNullOrEmpty(dom.DomainName)) continue;
                }
                if (_domTypeValTemp != null)
                {
                    rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + string.Format(_domTypeValTemp, ai, 0) + "'");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            retVal = row[st.current_value];
                            // A non-int or undefined mode becomes WhiteList, and so does a missing
                            // row or NoRestrictions, matching the registry loader.
                            if (retVal == null || !(retVal is int)) retVal = (int)ACLModes.WhiteList;//default is white;
                            if (!Enum.IsDefined(typeof(ACLModes), retVal)) retVal = (int)ACLModes.WhiteList;
                            dom.PageMode = (ACLModes)(int)retVal;
                        }
                    }
                    else
                    {
                        dom.PageMode = ACLModes.WhiteList;
                    }
                    if (dom.PageMode == ACLModes.NoRestrictions) dom.PageMode = ACLModes.WhiteList;
                }
                int pageCount = 0;
                if (_pgCountValTemp != null)
                {
                    // Page count per domain, with the same 0-on-missing rule as the domain count.
                    rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + string.Format(_pgCountValTemp, ai, 0) + "'");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            retVal = row[st.current_value];
                            if (retVal == null || !(retVal is int)) retVal = 0;
                            pageCount = (int)retVal;
                        }
                    }
                    else
                    {
                        pageCount = 0;
                    }
                }
                if (pageCount >= 1 && _pgEntryKeyTemp != null && _pgEntryValTemp != null)
                {
                    for (int ei = 1; ei <= pageCount; ei++)
                    {
                        ACLPage page = new ACLPage();
                        // The page row's key path is the base key, a single backslash separator
                        // unless the base is empty or already ends in one, and the key template
                        // formatted here with both the domain and the page number.
                        rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + (_baseRegKeyName.Length > 0 && !_baseRegKeyName.EndsWith("\\") ? "\\" : string.Empty) + string.Format(_pgEntryKeyTemp, ai, ei) + "' AND registry_value_name = '" + string.Format(_pgEntryValTemp, ai, ei) + "'");
                        if (rows.Length > 0)
                        {
                            foreach (DataRow row in rows)
                            {
                                retVal = row[st.current_value];
                                if (retVal == null || !(retVal is string)) continue;
                                page.PageName = (string)retVal;
                            }
                        }
                        else
                        {
                            page.PageName = null;
                        }
                        // Missing, non-string or empty page names are skipped, so a domain may
                        // keep fewer pages than its stored count.
                        if (string.IsNullOrEmpty(page.PageName)) continue;
                        dom.Add(page);
                    }
                }
                Add(dom);
            }
        }
        /// <summary>
        /// Writes the whole list back to the settings table: clear first, then update the rows that
        /// exist and add any that do not, with domain and page numbers rebuilt from list positions.
        /// </summary>
        public void SaveToTable(Settings_Table st)
        {
            // Clearing first resets the scalar rows to their defaults and deletes every templated
            // row, so entries beyond the current list length do not survive.
            ClearFromTable(st);
            if (_baseRegKeyName == null) return;
            DataRow[] rows;
            DataRow row;
            //_aclTypeValName
            if (_aclTypeValName != null)
            {
                // The mode row is kept by ClearFromTable (only reset), so it is normally found
                // here and overwritten.
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + _aclTypeValName + "'");
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        r[st.current_value] = (int)ListMode;
                    }
                }
                else
                {
                    // New rows carry the list's flags, product type, tab and XML group; the
                    // numeric arguments are passed to add_row unchanged.
                    row = st.add_row(_baseRegKeyName, _aclTypeValName, "dword", _fixedLocation, _productType, _tabLocation, _xmlGroup, string.Empty, string.Empty, 0, 2, 0,_isDeprecated,_isSuperSecret);
                    row[st.current_value] = (int)ListMode;
                }
            }
            //_domCountValName
            if (_domCountValName != null)
            {
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + _domCountValName + "'");
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        // The stored count is the number of domains actually held, which can be
                        // lower than a count read earlier if entries were skipped while loading.
                        r[st.current_value] = this.Count;
                    }
                }
                else
                {
                    row = st.add_row(_baseRegKeyName, _domCountValName, "dword", _fixedLocation, _productType, _tabLocation, _xmlGroup, string.Empty, string.Empty, -1, int.MaxValue, 0, _isDeprecated, _isSuperSecret);
                    row[st.current_value] = this.Count;
                }
            }
            // Positions are 0-based here and stored as ai + 1, so the first domain is saved as
            // number 1.
            for (int ai = 0; ai < Count; ai++)
            {
                ACLDomain dom = this[ai];
                //_domEntryValTemp
                if (_domEntryValTemp != null)
                {
                    // Rows deleted by ClearFromTable are no longer current, so DataTable.Select
                    // does not return them, and templated entries are normally added afresh
                    // through add_row.
                    rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + string.Format(_domEntryValTemp, ai + 1, 0) + "'");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow r in rows)
                        {
                            r[st.current_value] = dom.DomainName;
                        }
                    }
                    else
                    {
                        row = st.add_row(_baseRegKeyName, string.Format(_domEntryValTemp, ai + 1, 0), "string", _fixedLocation, _productType, _tabLocation, _xmlGroup, string.Empty, string.Empty, string.Empty, _isDeprecated, _isSuperSecret);
                        row[st.current_value] = dom.DomainName;
                    }
                }
                //_domTypeValTemp
                if (_domTypeValTemp != null)
                {
                    rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + string.Format(_domTypeValTemp, ai + 1, 0) + "'");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow r in rows)
                        {
                            // The page mode is stored as its integer value in a dword row.
                            r[st.current_value] = (int)dom.PageMode;
                        }
                    }
                    else
                    {
                        row = st.add_row(_baseRegKeyName, string.Format(_domTypeValTemp, ai + 1, 0), "dword", _fixedLocation, _productType, _tabLocation, _xmlGroup, string.Empty, string.Empty, 0, 2, 0,_isDeprecated,_isSuperSecret);
                        row[st.current_value] = (int)dom.PageMode;
                    }
                }
                //_pgCountValTemp
                if (_pgCountValTemp != null)
                {
                    rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + string.Format(_pgCountValTemp, ai + 1, 0) + "'");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow r in rows)
                        {
                            // The page count written is the domain's current page count.
                            r[st.current_value] = dom.Count;
                        }
                    }
                    else
                    {
                        row = st.add_row(_baseRegKeyName, string.Format(_pgCountValTemp, ai + 1, 0), "dword", _fixedLocation, _productType, _tabLocation, _xmlGroup, string.Empty, string.Empty, 0, int.MaxValue, 0, _isDeprecated, _isSuperSecret);
                        row[st.current_value] = dom.Count;
                    }
                }
                //_pgEntryKeyTemp , _pgEntryValTemp
                if (_pgEntryKeyTemp != null && _pgEntryValTemp != null)
                {
                    for (int ei = 0; ei < dom.Count; ei++)
                    {
                        ACLPage page = dom[ei];
                        // Builds the same key path as LoadFromTable: base key, separator, and the
                        // key template formatted with the 1-based domain and page numbers.
                        rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + (_baseRegKeyName.Length > 0 && !_baseRegKeyName.EndsWith("\\") ? "\\" : string.Empty) + string.Format(_pgEntryKeyTemp, ai + 1, ei + 1) + "' AND registry_value_name = '" + string.Format(_pgEntryValTemp, ai + 1, ei + 1) + "'");
                        if (rows.Length > 0)
                        {
                            foreach (DataRow r in rows)
                            {
                                r[st.current_value] = page.PageName;
                            }
                        }
                        else
                        {
                            row = st.add_row(_baseRegKeyName + (_baseRegKeyName.Length > 0 && !_baseRegKeyName.EndsWith("\\") ? "\\" : string.Empty) + string.Format(_pgEntryKeyTemp, ai + 1, ei + 1), string.Format(_pgEntryValTemp, ai + 1, ei + 1), "string", _fixedLocation, _productType, _tabLocation, _xmlGroup, string.Empty, string.Empty, string.Empty, _isDeprecated, _isSuperSecret);
                            row[st.current_value] = page.PageName;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Resets the list-wide scalar rows to their default values and deletes every row whose
        /// name fits one of the templates, whatever its numbers; rows of the list are therefore
        /// left in the table only for the mode and the domain count.
        /// </summary>
        public void ClearFromTable(Settings_Table st)
        {
            if (_baseRegKeyName == null) return;
            DataRow[] rows;
            //_aclTypeValName
            if (_aclTypeValName != null)
            {
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + _aclTypeValName + "'");
                foreach (DataRow r in rows)
                {
                    // The mode and count rows stay in the table and only go back to default_value.
                    r[st.current_value] = r[st.default_value];
                }
            }
            //_domCountValName
            if (_domCountValName != null)
            {
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND registry_value_name = '" + _domCountValName + "'");
                foreach (DataRow r in rows)
                {
                    r[st.current_value] = r[st.default_value];
                }
            }
            //_domEntryValTemp
            if (_domEntryValTemp != null)
            {
                // A coarse LIKE filter narrows the rows first; the regex below then keeps only
                // names where each placeholder is one or more digits.
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND " + getDTSelectClauseFromTemplate(_domEntryValTemp, "registry_value_name"));
                foreach (DataRow r in rows)
                {
                    // For a template such as Domain{0}, the pattern becomes ^Domain[\d]+$
                    // (case-insensitive), so Domain12 is deleted but DomainX is not.
                    Regex rgx = new Regex("^" + string.Format(_domEntryValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                    if (rgx.IsMatch(r[st.registry_value_name].ToString()))
                    {
                        r.Delete();
                    }
                }
            }
            //_domTypeValTemp
            if (_domTypeValTemp != null)
            {
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND " + getDTSelectClauseFromTemplate(_domTypeValTemp, "registry_value_name"));
                foreach (DataRow r in rows)
                {
                    Regex rgx = new Regex("^" + string.Format(_domTypeValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                    if (rgx.IsMatch(r[st.registry_value_name].ToString()))
                    {
                        r.Delete();
                    }
                }
            }
            //_pgCountValTemp
            if (_pgCountValTemp != null)
            {
                rows = st.KwSettings.Select("registry_key_path= '" + _baseRegKeyName + "' AND " + getDTSelectClauseFromTemplate(_pgCountValTemp, "registry_value_name"));
                foreach (DataRow r in rows)
                {
                    Regex rgx = new Regex("^" + string.Format(_pgCountValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                    if (rgx.IsMatch(r[st.registry_value_name].ToString()))
                    {
                        r.Delete();
                    }
                }
            }
            //_pgEntryKeyTemp , _pgEntryValTemp
            if (_pgEntryKeyTemp != null && _pgEntryValTemp != null)
            {
                // Page rows are filtered by a key-path pattern built from the base key and the key
                // template, and by a value-name pattern, because their key path varies per domain
                // and page.
                rows = st.KwSettings.Select(getDTSelectClauseFromTemplate(_baseRegKeyName + (_baseRegKeyName.Length > 0 && !_baseRegKeyName.EndsWith("\\") ? "\\" : string.Empty) + _pgEntryKeyTemp, "registry_key_path") + " AND " + getDTSelectClauseFromTemplate(_pgEntryValTemp, "registry_value_name"));
                foreach (DataRow r in rows)
                {
                    // Backslashes in the base key path and the key template are doubled so that
                    // they match literal separators in registry_key_path.
                    Regex rgx = new Regex("^" + (_baseRegKeyName + (_baseRegKeyName.Length > 0 && !_baseRegKeyName.EndsWith("\\") ? "\\" : string.Empty)).Replace("\\", "\\\\") + string.Format(_pgEntryKeyTemp.Replace("\\", "\\\\"), "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                    // A row is deleted only when both the key path and the value name fit their
                    // templates with digits in the placeholders.
                    if (rgx.IsMatch(r[st.registry_key_path].ToString()))
                    {
                        rgx = new Regex("^" + string.Format(_pgEntryValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                        if (rgx.IsMatch(r[st.registry_value_name].ToString()))
                        {
                            r.Delete();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns a name template into a DataTable filter on one column: a template with no {0} or
        /// {1} becomes an exact, quote-escaped equality test. Otherwise the template is split at
        /// the placeholders and each non-empty piece becomes a LIKE test, anchored at the start for
        /// the first piece, at the end for the last and floating for middle pieces. For example,
        /// Dom{0}Type gives col LIKE 'Dom%' AND col LIKE '%Type', and Domain{0} gives col LIKE
        /// 'Domain%'. The result is looser than the template, which is why callers confirm each row
        /// with a regex.
        /// </summary>
        protected string getDTSelectClauseFromTemplate(string template, string colname)
        {
            string retVal = template;
            if (!retVal.Contains("{0}") && !retVal.Contains("{1}"))
            {
                // Single quotes are doubled because they would otherwise end the quoted literal in
                // the DataTable expression.
                retVal = colname + " = '" + retVal.Replace("'", "''") + "'";
                return retVal;
            }
            string[] parts = retVal.Split(new string[] { "{0}", "{1}" }, StringSplitOptions.None);
            retVal = string.Empty;
            if (parts.Length == 1)
            {
                retVal += colname + " = '";
                retVal += parts[0].Replace("'", "''");
                retVal += "'";
                return retVal;
            }
            for (int ai = 0; ai < parts.Length; ai++)
            {
                if (string.IsNullOrEmpty(parts[ai])) continue;
                if (ai == 0)//the first part
                {
                    retVal += colname + " LIKE '";
                    retVal += parts[ai].Replace("'", "''");
                    retVal += "%'";
                    continue;
                }
                if (ai == parts.Length - 1)//the last part
                {
                    retVal += " AND " + colname + " LIKE '%";
                    retVal += parts[ai].Replace("'", "''");
                    retVal += "'";
                    continue;
                }
                //a middle part
                retVal += " AND " + colname + " LIKE '%";
                retVal += parts[ai].Replace("'", "''");
                retVal += "%'";
            }
            return retVal;
        }
        /// <summary>
        /// No duplicate or null check is made here, so the same domain name can be added twice.
        /// </summary>
        public void Add(ACLDomain domain)
        {
            _domList.Add(domain);
        }
        /// <summary>
        /// Domains added by name get BlackList as their page mode, unlike the loaders, which
        /// default to WhiteList.
        /// </summary>
        public void Add(string domain)
        {
            ACLDomain dom = new ACLDomain();
            dom.DomainName = domain;
            dom.PageMode = ACLModes.BlackList;
            Add(dom);
        }
        public void RemoveAt(int index)
        {
            _domList.RemoveAt(index);
        }
        /// <summary>
        /// Does nothing when the name is not found, but throws for a null or empty name via
        /// IndexOf.
        /// </summary>
        public void Remove(string domainName)
        {
            int index = IndexOf(domainName);
            if (index < 0) return;
            RemoveAt(index);
        }
        /// <summary>
        /// Case-insensitive search for the first match, skipping null entries and unnamed domains;
        /// a null or empty search name throws ArgumentException.
        /// </summary>
        public int IndexOf(string domainName)
        {
            if (string.IsNullOrEmpty(domainName)) throw new ArgumentException("The specified domain name cannot be null or empty.", "domainName");
            for (int ai = 0; ai < _domList.Count; ai++)
            {
                if (_domList[ai] != null && !string.IsNullOrEmpty(_domList[ai].DomainName) && string.Compare(_domList[ai].DomainName, domainName, true) == 0) return ai;
            }
            return -1;
        }
        /// <summary>
        /// Orders domains with ACLDomain's default comparer, so the saved numbering follows the new
        /// order.
        /// </summary>
        public void Sort()
        {
            _domList.Sort();
        }
        /// <summary>
        /// Lists with fewer than two items, out-of-range indices and equal indices are silently
        /// left alone.
        /// </summary>
        public void Swap(int index1, int index2)
        {
            if (_domList.Count <= 1) return;
            if (_domList.Count <= index1 || index1 < 0) return;
            if (_domList.Count <= index2 || index2 < 0) return;
            ACLDomain tmpDom1 = _domList[index1];
            ACLDomain tmpDom2 = _domList[index2];
            // The higher index is removed first so the lower index is still valid; inserting at
            // the lower index first then restores positions. For example, [A,B,C] with Swap(0,2):
            // remove 2 gives [A,B], remove 0 gives [B], insert C at 0 gives [C,B], insert A at 2
            // gives [C,B,A].
            if (index1 < index2)
            {
                _domList.RemoveAt(index2); _domList.RemoveAt(index1);
                _domList.Insert(index1, tmpDom2); _domList.Insert(index2, tmpDom1);
            }
            else if (index1 > index2)
            {
                _domList.RemoveAt(index1); _domList.RemoveAt(index2);
                _domList.Insert(index2, tmpDom1); _domList.Insert(index1, tmpDom2);
            }
        }
        #region ICloneable Members
        /// <summary>
        /// Creates a new instance of the runtime subclass with Activator, so every subclass needs a
        /// public parameterless constructor.
        /// </summary>
        public DormeRoACLBase Clone()
        {
            DormeRoACLBase retVal = (DormeRoACLBase)Activator.CreateInstance(this.GetType());
            // The name properties are copied through their setters, after the new instance's
            // constructor has run.
            retVal._aclTypeValName = this._aclTypeValName;
            retVal._baseRegKeyName = this._baseRegKeyName;
            retVal._domCountValName = this._domCountValName;
            retVal._domEntryValTemp = this._domEntryValTemp;
            retVal._domTypeValTemp = this._domTypeValTemp;
            retVal._pgCountValTemp = this._pgCountValTemp;
            retVal._pgEntryKeyTemp = this._pgEntryKeyTemp;
            retVal._pgEntryValTemp = this._pgEntryValTemp;
            retVal._fixedLocation = this._fixedLocation;
            retVal._productType = this._productType;
            retVal._tabLocation = this._tabLocation;
            retVal._xmlGroup = this._xmlGroup;
            retVal._isDeprecated = this._isDeprecated;
            retVal._isSuperSecret = this._isSuperSecret;
            retVal._aclMode = this._aclMode;
            // Each domain is copied with its own Clone rather than shared between the two lists.
            foreach (ACLDomain dom in _domList)
            {
                retVal._domList.Add(dom.Clone());
            }
            return retVal;
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
        #endregion
        #region IComparable Members
        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as DormeRoACLBase);
        }
        public int CompareTo(DormeRoACLBase other)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #region IComparer Members
        int System.Collections.IComparer.Compare(object x, object y)
        {
            return (this as IComparer<DormeRoACLBase>).Compare(x as DormeRoACLBase, y as DormeRoACLBase);
        }
        #endregion
        #region IComparer<DormeRoACLBase> Members
        int IComparer<DormeRoACLBase>.Compare(DormeRoACLBase x, DormeRoACLBase y)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #region IEnumerator Members
        /// <summary>
        /// Returns the domain at the current position through the generic Current.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get { return (this as IEnumerator<ACLDomain>).Current; }
        }
        int position = 0;
        bool System.Collections.IEnumerator.MoveNext()
        {
            if (position < _domList.Count) position++;
            return position < _domList.Count;
        }
        void System.Collections.IEnumerator.Reset()
        {
            position = 0;
        }
        #endregion
        #region IEnumerator<ACLDomain> Members
        ACLDomain IEnumerator<ACLDomain>.Current
        {
            get { return _domList[position]; }
        }
        #endregion
        #region IDisposable
        private bool disposed = false;
        private void Dispose(bool disposing)
        {
            if (disposed) return;
            disposed = true;
        }
        ~DormeRoACLBase()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region IEnumerable Members
        /// <summary>
        /// Non-generic enumeration goes through the generic one and so gets a fresh enumerator of
        /// the underlying list each time.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (this as IEnumerable<ACLDomain>).GetEnumerator();
        }
        #endregion
        #region IEnumerable<ACLDomain> Members
        /// <summary>
        /// foreach uses the List enumerator rather than the position field, so adding or removing
        /// domains during a foreach throws InvalidOperationException.
        /// </summary>
        IEnumerator<ACLDomain> IEnumerable<ACLDomain>.GetEnumerator()
        {
            return _domList.GetEnumerator();
        }
        #endregion
        #region ICollection Members
        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            (this as ICollection<ACLDomain>).CopyTo(array as ACLDomain[], index);
        }
        int System.Collections.ICollection.Count
        {
            get { return Count; }
        }
        /// <summary>
        /// Reports no built-in synchronization; SyncRoot is the list object itself.
        /// </summary>
        bool System.Collections.ICollection.IsSynchronized
        {
            get { return false; }
        }
        object System.Collections.ICollection.SyncRoot
        {
            get { return this; }
        }
        #endregion
        #region ICollection<ACLDomain> Members
        /// <summary>
        /// Unlike Initialize, this leaves ListMode unchanged.
        /// </summary>
        void ICollection<ACLDomain>.Clear()
        {
            _domList.Clear();
        }
        /// <summary>
        /// Uses ACLDomain equality, not the case-insensitive name match used by IndexOf.
        /// </summary>
        public bool Contains(ACLDomain item)
        {
            return _domList.Contains(item);
        }
        void ICollection<ACLDomain>.CopyTo(ACLDomain[] array, int arrayIndex)
        {
            _domList.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// Virtual, and used by SaveToTable both as the stored domain count and as the bound of its
        /// loop.
        /// </summary>
        public virtual int Count
        {
            get { return _domList.Count; }
        }
        bool ICollection<ACLDomain>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the first equal domain and returns false when none is found.
        /// </summary>
        public bool Remove(ACLDomain item)
        {
            return _domList.Remove(item);
        }

        #endregion
        #region IXmlSettingValidator Members

        /// <summary>
        /// A setting belongs to this list when its key is the base key or a page subkey
        /// (case-insensitive, digits in the placeholders), and its value name fits one of the names
        /// or templates with the expected type: dword for the mode, counts and page modes, string
        /// for domain and page names.
        /// </summary>
        bool IXmlSettingValidator.IsSettingValid(string RegKeyName, string RegValName, RegistryValueKind RegValType)
        {
            if (_baseRegKeyName == null) return false;
            // Backslashes are doubled so the key path is matched literally, not read as regex
            // escapes.
            Regex rgx = new Regex("^" + _baseRegKeyName.Replace("\\", "\\\\") + "$", RegexOptions.IgnoreCase);
            if (!rgx.IsMatch(RegKeyName))
            {
                if (_pgEntryKeyTemp == null) return false;
                // Keys other than the base key are accepted only when they fit the page subkey
                // template.
                rgx = new Regex("^" + (_baseRegKeyName + (_baseRegKeyName.Length > 0 && !_baseRegKeyName.EndsWith("\\") ? "\\" : string.Empty)).Replace("\\", "\\\\") + string.Format(_pgEntryKeyTemp.Replace("\\", "\\\\"), "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                if (!rgx.IsMatch(RegKeyName)) return false;
            }
            //_aclTypeValName
            if (_aclTypeValName != null)
            {
                rgx = new Regex(_aclTypeValName, RegexOptions.IgnoreCase);
                if (rgx.IsMatch(RegValName) && RegValType == RegistryValueKind.DWord) return true;
            }
            //_domCountValName
            if (_domCountValName != null)
            {
                rgx = new Regex(_domCountValName, RegexOptions.IgnoreCase);
                if (rgx.IsMatch(RegValName) && RegValType == RegistryValueKind.DWord) return true;
            }
            //_domEntryValTemp
            if (_domEntryValTemp != null)
            {
                // Each template's placeholders become digit runs and the pattern is anchored, so
                // the whole value name must fit.
                rgx = new Regex("^" + string.Format(_domEntryValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                if (rgx.IsMatch(RegValName) && RegValType == RegistryValueKind.String) return true;
            }
            //_domTypeValTemp
            if (_domTypeValTemp != null)
            {
                rgx = new Regex("^" + string.Format(_domTypeValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                if (rgx.IsMatch(RegValName) && RegValType == RegistryValueKind.DWord) return true;
            }
            //_pgCountValTemp
            if (_pgCountValTemp != null)
            {
                rgx = new Regex("^" + string.Format(_pgCountValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                if (rgx.IsMatch(RegValName) && RegValType == RegistryValueKind.DWord) return true;
            }
            //_pgEntryKeyTemp , _pgEntryValTemp
            if (_pgEntryValTemp != null)
            {
                rgx = new Regex("^" + string.Format(_pgEntryValTemp, "[\\d]+", "[\\d]+") + "$", RegexOptions.IgnoreCase);
                if (rgx.IsMatch(RegValName) && RegValType == RegistryValueKind.String) return true;
            }
            return false;
        }

        #endregion
        #region IXmlSettingValidator2 Members

        /// <summary>
        /// Returns false with neutral out values when the setting is not part of this list,
        /// otherwise this list's tab, XML group and product type.
        /// </summary>
        bool IXmlSettingValidator2.GetSettingInfo(string RegKeyName, string RegValName, RegistryValueKind RegValType, out kw_tabs kwTab, out kw_xml_group xmlGroup, out byte productType)
        {
            // The outs get neutral values first, since they must be assigned on the false path
            // too.
            kwTab = kw_tabs.no_tab;
            xmlGroup = kw_xml_group.non_xml;
            productType = 0;
            if (!(this as IXmlSettingValidator).IsSettingValid(RegKeyName, RegValName, RegValType)) return false;
            kwTab = _tabLocation;
            xmlGroup = _xmlGroup;
            productType = _productType;
            return true;
        }

        #endregion
    }
}
