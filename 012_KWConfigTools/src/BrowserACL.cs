/*
 * Describes the access-list settings stored in the registry or in XML, one subclass per list kind,
 * on top of DormeRoACLBase. Each subclass supplies value-name templates, a base registry key, an
 * XML group and a tab; the base class reads these through overridden properties. InputACL builds
 * its key from a device number and validates registry names with regular expressions made from the
 * same templates. ProtocolACL keeps only the count and entry names, and allows only whitelist or
 * no restrictions. After the base load it recomputes its mode from the stored count. ACLPage is a
 * sortable page-name holder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Holds one page name. It acts both as a comparable value and as its own comparer, and every
    /// comparison goes through the generic Compare.
    /// </summary>
    internal class ACLPage : ICloneable, IComparable, IComparable<ACLPage>, System.Collections.IComparer, IComparer<ACLPage>
    {
        private string _pgName;
        public string PageName
        {
            get { return _pgName; }
            set { _pgName = value; }
        }

        public ACLPage() : this(null) { }
        public ACLPage(string pageName)
        {
            _pgName = pageName;
        }

        /// <summary>
        /// Copies only the name; strings are immutable, so sharing the reference is enough.
        /// </summary>
        public ACLPage Clone()
        {
            return new ACLPage() { _pgName = this._pgName };
        }

        #region IComparable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// The as-cast turns any non-ACLPage argument into null, and the generic Compare reads
        /// PageName from both sides. Callers must therefore pass non-null ACLPage instances.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as ACLPage);
        }

        public int CompareTo(ACLPage other)
        {
            return ((IComparer<ACLPage>)this).Compare(this, other);
        }

        #endregion

        #region IComparer Members

        int System.Collections.IComparer.Compare(object x, object y)
        {
            return ((IComparer<ACLPage>)this).Compare(x as ACLPage, y as ACLPage);
        }

        /// <summary>
        /// Orders by PageName with CS_Utility_Lib.AlphanumComparatorFast.Default; the other
        /// comparison entry points all reach this line.
        /// </summary>
        int IComparer<ACLPage>.Compare(ACLPage x, ACLPage y)
        {
            return CS_Utility_Lib.AlphanumComparatorFast.Default.Compare(x.PageName, y.PageName);
        }

        #endregion
    }

    /// <summary>
    /// In the value-name templates, {0} is the list-entry index and {1} is the page index. For
    /// example, entry 2, page 5 gives "Access List Entry 2 Page 5". The overridden properties below
    /// expose these fields to DormeRoACLBase.
    /// </summary>
    internal class BrowserACL : DormeRoACLBase
    {
        private string aclTypeValName = "Access List Type";
        private string domCountValName = "Access List Count";
        private string domEntryValTemp = "Access List Entry {0}";
        private string domTypeValTemp = "Access List Entry {0} Page Type";
        private string pgCountValTemp = "Access List Entry {0} Page Count";
        private string pgEntryKeyTemp = "Pages";
        private string pgEntryValTemp = "Access List Entry {0} Page {1}";
        /// <summary>
        /// Relative key under the root the caller passes to the load methods.
        /// </summary>
        private string baseRegKeyName = @"AccessList";
        private kw_xml_group xmlGroup = kw_xml_group.browsing_ACL;

        public BrowserACL() : base() { this._tabLocation = kw_tabs.browsing_ACL; }

        #region Overriden Properties

        protected override string _aclTypeValName { get { return aclTypeValName; } set { aclTypeValName = value; } }
        protected override string _domCountValName { get { return domCountValName; } set { domCountValName = value; } }
        protected override string _domEntryValTemp { get { return domEntryValTemp; } set { domEntryValTemp = value; } }
        protected override string _domTypeValTemp { get { return domTypeValTemp; } set { domTypeValTemp = value; } }
        protected override string _pgCountValTemp { get { return pgCountValTemp; } set { pgCountValTemp = value; } }
        protected override string _pgEntryKeyTemp { get { return pgEntryKeyTemp; } set { pgEntryKeyTemp = value; } }
        protected override string _pgEntryValTemp { get { return pgEntryValTemp; } set { pgEntryValTemp = value; } }
        protected override string _baseRegKeyName { get { return baseRegKeyName; } set { baseRegKeyName = value; } }
        protected override kw_xml_group _xmlGroup { get { return xmlGroup; } set { xmlGroup = value; } }

        #endregion
    }

    /// <summary>
    /// Uses the same value-name templates as BrowserACL; only the registry key, XML group and tab
    /// differ.
    /// </summary>
    internal class ScriptACL : DormeRoACLBase
    {
        private string aclTypeValName = "Access List Type";
        private string domCountValName = "Access List Count";
        private string domEntryValTemp = "Access List Entry {0}";
        private string domTypeValTemp = "Access List Entry {0} Page Type";
        private string pgCountValTemp = "Access List Entry {0} Page Count";
        private string pgEntryKeyTemp = "Pages";
        private string pgEntryValTemp = "Access List Entry {0} Page {1}";
        private string baseRegKeyName = @"Security\ScriptingAccessList";
        private kw_xml_group xmlGroup = kw_xml_group.scripting_ACL;

        public ScriptACL() : base() { this._tabLocation = kw_tabs.scripting_ACL; }

        #region Overriden Properties

        protected override string _aclTypeValName { get { return aclTypeValName; } set { aclTypeValName = value; } }
        protected override string _domCountValName { get { return domCountValName; } set { domCountValName = value; } }
        protected override string _domEntryValTemp { get { return domEntryValTemp; } set { domEntryValTemp = value; } }
        protected override string _domTypeValTemp { get { return domTypeValTemp; } set { domTypeValTemp = value; } }
        protected override string _pgCountValTemp { get { return pgCountValTemp; } set { pgCountValTemp = value; } }
        protected override string _pgEntryKeyTemp { get { return pgEntryKeyTemp; } set { pgEntryKeyTemp = value; } }
        protected override string _pgEntryValTemp { get { return pgEntryValTemp; } set { pgEntryValTemp = value; } }
        protected override string _baseRegKeyName { get { return baseRegKeyName; } set { baseRegKeyName = value; } }
        protected override kw_xml_group _xmlGroup { get { return xmlGroup; } set { xmlGroup = value; } }

        #endregion
    }

    /// <summary>
    /// Uses the same templates, stored under the interface key and shown on the user-interface tab.
    /// </summary>
    internal class ToolbarACL : DormeRoACLBase
    {
        private string aclTypeValName = "Access List Type";
        private string domCountValName = "Access List Count";
        private string domEntryValTemp = "Access List Entry {0}";
        private string domTypeValTemp = "Access List Entry {0} Page Type";
        private string pgCountValTemp = "Access List Entry {0} Page Count";
        private string pgEntryKeyTemp = "Pages";
        private string pgEntryValTemp = "Access List Entry {0} Page {1}";
        private string baseRegKeyName = @"Interface\ToolbarAccessList";
        private kw_xml_group xmlGroup = kw_xml_group.user_interface;

        public ToolbarACL() : base()
        {
            this._tabLocation = kw_tabs.user_interface;
            // Marks this list deprecated and sets its product type through fields the base class
            // defines.
            this._isDeprecated = true;
            this._productType = 6;
        }

        #region Overriden Properties

        protected override string _aclTypeValName {get { return aclTypeValName; }set { aclTypeValName = value; } }
        protected override string _domCountValName {get { return domCountValName; }set { domCountValName = value; } }
        protected override string _domEntryValTemp {get { return domEntryValTemp; }set { domEntryValTemp = value; } }
        protected override string _domTypeValTemp {get { return domTypeValTemp; }set { domTypeValTemp = value; } }
        protected override string _pgCountValTemp {get { return pgCountValTemp; }set { pgCountValTemp = value; } }
        protected override string _pgEntryKeyTemp {get { return pgEntryKeyTemp; }set { pgEntryKeyTemp = value; } }
        protected override string _pgEntryValTemp {get { return pgEntryValTemp; }set { pgEntryValTemp = value; } }
        protected override string _baseRegKeyName {get { return baseRegKeyName; }set { baseRegKeyName = value; } }
        protected override kw_xml_group _xmlGroup { get { return xmlGroup; } set { xmlGroup = value; } }

        #endregion
    }

    /// <summary>
    /// Device input list. Its key name depends on the device number set through SetDeviceID. It
    /// also validates raw registry names, so they can be mapped to a tab and an XML group.
    /// </summary>
    [DormeRoACLCount(16)]
    internal class InputACL : DormeRoACLBase, IXmlSettingValidator2
    {
        /// <summary>
        /// Device 0 gives the key without a number.
        /// </summary>
        public InputACL() : this(0) { }

        private string aclTypeValName = "Access List Type";
        private string domCountValName = "Access List Count";
        private string domEntryValTemp = "Access List Entry {0}";
        private string domTypeValTemp = "Access List Entry {0} Page Type";
        private string pgCountValTemp = "Access List Entry {0} Page Count";
        private string pgEntryKeyTemp = "Pages";
        private string pgEntryValTemp = "Access List Entry {0} Page {1}";
        private string baseRegKeyName = @"Input\InputAccessList";
        private kw_xml_group xmlGroup = kw_xml_group.input_device;
        /// <summary>
        /// Field initializers run before this body, so SetDeviceID replaces the key assigned by the
        /// baseRegKeyName initializer.
        /// </summary>
        public InputACL(int deviceID)
            : base()
        {
            this._tabLocation = kw_tabs.input_ACL;
            this._productType = 4;

            SetDeviceID(deviceID);
        }

        #region Overriden Properties
        protected override string _aclTypeValName { get { return aclTypeValName; } set { aclTypeValName = value; } }
        protected override string _domCountValName { get { return domCountValName; } set { domCountValName = value; } }
        protected override string _domEntryValTemp { get { return domEntryValTemp; } set { domEntryValTemp = value; } }
        protected override string _domTypeValTemp { get { return domTypeValTemp; } set { domTypeValTemp = value; } }
        protected override string _pgCountValTemp { get { return pgCountValTemp; } set { pgCountValTemp = value; } }
        protected override string _pgEntryKeyTemp { get { return pgEntryKeyTemp; } set { pgEntryKeyTemp = value; } }
        protected override string _pgEntryValTemp { get { return pgEntryValTemp; } set { pgEntryValTemp = value; } }
        protected override string _baseRegKeyName { get { return baseRegKeyName; } set { baseRegKeyName = value; } }
        protected override kw_xml_group _xmlGroup { get { return xmlGroup; } set { xmlGroup = value; } }
        #endregion

        private const string baseRegKeyTemp = @"Input\Input{0}AccessList";
        public void SetDeviceID(int deviceID)
        {
            // Numbers 0 and 1, and negatives, give "Input\InputAccessList". For example, 3 gives
            // "Input\Input3AccessList".
            this.baseRegKeyName = string.Format(baseRegKeyTemp, deviceID > 1 ? deviceID.ToString() : string.Empty);
        }

        #region IXmlSettingValidator2 Members

        /// <summary>
        /// Accepts a name when its key is an input list key, or that key's Pages subkey, and its
        /// value name matches one of the templates with the expected value kind. The checks run in
        /// order, and the first match returns true.
        /// </summary>
        bool IXmlSettingValidator.IsSettingValid(string RegKeyName, string RegValName, Microsoft.Win32.RegistryValueKind RegValType)
        {
            if (this._baseRegKeyName == null)
                return false;

            // The [\d]* allows any device number or none, so this pattern matches every key
            // SetDeviceID can produce, not just this instance's own key.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(
                @"^Input\\Input[\d]*AccessList$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!reg.IsMatch(RegKeyName))
            {
                if (this._pgEntryKeyTemp == null)
                    return false;

                // "Pages" has no placeholders, so Format leaves it unchanged. Doubling backslashes
                // keeps any separator in the template literal, and the resulting key pattern is
                // "Input\InputNAccessList\Pages".
                reg = new System.Text.RegularExpressions.Regex(
                    @"^Input\\Input[\d]*AccessList\\" + string.Format(_pgEntryKeyTemp.Replace(@"\", @"\\"), @"[\d]+", @"[\d]+") + "$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (!reg.IsMatch(RegKeyName))
                {
                    return false;
                }
            }

            if (this._aclTypeValName != null)
            {
                // This pattern has no anchors, so any value name that contains the type name
                // matches, in any letter case.
                reg = new System.Text.RegularExpressions.Regex(this._aclTypeValName, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (reg.IsMatch(RegValName) && RegValType == Microsoft.Win32.RegistryValueKind.DWord)
                {
                    return true;
                }
            }

            if (this._domCountValName != null)
            {
                reg = new System.Text.RegularExpressions.Regex(this._domCountValName, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (reg.IsMatch(RegValName) && RegValType == Microsoft.Win32.RegistryValueKind.DWord)
                {
                    return true;
                }
            }

            // Placeholders become [\d]+ and the pattern is anchored. "Access List Entry 7" matches
            // as a String, but "Access List Entry 7 Page Type" fails on the anchor.
            if (this._domEntryValTemp != null)
            {
                reg = new System.Text.RegularExpressions.Regex("^" + string.Format(_domEntryValTemp, @"[\d]+", @"[\d]+") + "$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (reg.IsMatch(RegValName) && RegValType == Microsoft.Win32.RegistryValueKind.String)
                {
                    return true;
                }
            }

            if (this._domTypeValTemp != null)
            {
                reg = new System.Text.RegularExpressions.Regex("^" + string.Format(_domTypeValTemp, @"[\d]+", @"[\d]+") + "$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (reg.IsMatch(RegValName) && RegValType == Microsoft.Win32.RegistryValueKind.DWord)
                {
                    return true;
                }
            }

            if (this._pgCountValTemp != null)
            {
                reg = new System.Text.RegularExpressions.Regex("^" + string.Format(_pgCountValTemp, @"[\d]+", @"[\d]+") + "$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (reg.IsMatch(RegValName) && RegValType == Microsoft.Win32.RegistryValueKind.DWord)
                {
                    return true;
                }
            }

            // For example, "Access List Entry 2 Page 5" matches when its kind is String, since
            // both indexes become [\d]+.
            if (this._pgEntryValTemp != null)
            {
                reg = new System.Text.RegularExpressions.Regex("^" + string.Format(_pgEntryValTemp, @"[\d]+", @"[\d]+") + "$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (reg.IsMatch(RegValName) && RegValType == Microsoft.Win32.RegistryValueKind.String)
                {
                    return true;
                }
            }

            // A name that passes the key test but matches no value template, or has the wrong
            // kind, is rejected.
            return false;
        }

        /// <summary>
        /// Reports the tab, XML group and product type for a valid name.
        /// </summary>
        bool IXmlSettingValidator2.GetSettingInfo(string RegKeyName, string RegValName, Microsoft.Win32.RegistryValueKind RegValType,
            out kw_tabs kwTab, out kw_xml_group xmlGroup, out byte productType)
        {
            // The outputs are assigned before validation, so a false result still leaves no_tab,
            // non_xml and 0 in them.
            kwTab = kw_tabs.no_tab;
            xmlGroup = kw_xml_group.non_xml;
            productType = 0;

            if (!((IXmlSettingValidator)this).IsSettingValid(RegKeyName, RegValName, RegValType))
            {
                return false;
            }

            kwTab = this._tabLocation;
            xmlGroup = this._xmlGroup;
            productType = this._productType;

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Protocol list: only the count and entry names are set, so the other templates stay null and
    /// the mode is derived from the count.
    /// </summary>
    internal class ProtocolACL : DormeRoACLBase
    {
        private string aclTypeValName;
        private string domTypeValTemp;
        private string pgCountValTemp;
        private string pgEntryKeyTemp;
        private string pgEntryValTemp;

        private string domCountValName = "Allowed Protocol Count";
        /// <summary>
        /// Has no space before the index. For example, entry 3 is "Allowed Protocol3".
        /// </summary>
        private string domEntryValTemp = "Allowed Protocol{0}";

        private string baseRegKeyName = @"AccessList";

        private kw_xml_group xmlGroup = kw_xml_group.protocol_ACL;

        public ProtocolACL() : base()
        {
            // This assignment goes through the overridden setter below.
            this.ListMode = ACLModes.WhiteList;
            this._tabLocation = kw_tabs.protocol_ACL;
        }

        #region Overriden Properties

        protected override string _aclTypeValName { get { return aclTypeValName; } set { aclTypeValName = value; } }
        protected override string _domCountValName { get { return domCountValName; } set { domCountValName = value; } }
        protected override string _domEntryValTemp { get { return domEntryValTemp; } set { domEntryValTemp = value; } }
        protected override string _domTypeValTemp { get { return domTypeValTemp; } set { domTypeValTemp = value; } }
        protected override string _pgCountValTemp { get { return pgCountValTemp; } set { pgCountValTemp = value; } }
        protected override string _pgEntryKeyTemp { get { return pgEntryKeyTemp; } set { pgEntryKeyTemp = value; } }
        protected override string _pgEntryValTemp { get { return pgEntryValTemp; } set { pgEntryValTemp = value; } }
        protected override string _baseRegKeyName { get { return baseRegKeyName; } set { baseRegKeyName = value; } }
        protected override kw_xml_group _xmlGroup { get { return xmlGroup; } set { xmlGroup = value; } }

        public override ACLModes ListMode
        {
            get
            {
                return base.ListMode;
            }
            set
            {
                // BlackList is not supported here, so it becomes NoRestrictions; WhiteList and
                // NoRestrictions pass through unchanged.
                base.ListMode = value == ACLModes.BlackList ? ACLModes.NoRestrictions : value;
            }
        }

        public override int Count
        {
            get
            {
                // -1 means no list applies; only whitelist mode reports the base count.
                if (this.ListMode != ACLModes.WhiteList) return -1;
                return base.Count;
            }
        }
        #endregion

        /// <summary>
        /// Runs the base load first, then overwrites ListMode from the stored protocol count alone.
        /// </summary>
        public override void LoadFromRegistry(Microsoft.Win32.RegistryKey kwRootKey)
        {
            base.LoadFromRegistry(kwRootKey);

            Microsoft.Win32.RegistryKey kw_root = null;

            // With a fixed location the list is always read from HKLM\SOFTWARE\DormeRo, whatever
            // root the caller passes.
            if (this._fixedLocation)
                kw_root = CS_Utility_Lib.RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, @"SOFTWARE\DormeRo",
                    false, false);
            else
                kw_root = kwRootKey;

            // If there is no root to read, the list is unrestricted; the same applies below when
            // the subkey is missing.
            if (kw_root == null)
            {
                this.ListMode = ACLModes.NoRestrictions;
                return;
            }

            using (Microsoft.Win32.RegistryKey rk_setting = kw_root.OpenSubKey(this._baseRegKeyName))
            {
                if (rk_setting == null)
                {
                    this.ListMode = ACLModes.NoRestrictions;
                    return;
                }

                object value = null;

                int domCount = 0;

                // GetValue returns -1 when the value is absent. A value of any non-int type, such
                // as a string or QWord, is also treated as -1.
                value = rk_setting.GetValue(this._domCountValName, -1);
                if (value == null || !(value is int))
                    value = -1;

                domCount = (int)value;

                // Only -1 means unrestricted. For example, a count of 0 still gives WhiteList,
                // which is a list that allows nothing.
                if (domCount == -1)
                    this.ListMode = ACLModes.NoRestrictions;
                else
                    this.ListMode = ACLModes.WhiteList;
            }
        }

        /// <summary>
        /// Does the same as LoadFromRegistry, but reads the count from the settings table row that
        /// matches this key and value name.
        /// </summary>
        public override void LoadFromTable(Settings_Table st)
        {
            base.LoadFromTable(st);

            object value = null;

            System.Data.DataRow[] rows = null;
            int domCount = 0;

            // The filter matches the exact key path and value name, both given as quoted literals.
            rows = st.KwSettings.Select("registry_key_path= '" + this._baseRegKeyName + "' AND registry_value_name = '" + this._domCountValName + "'");
            if (rows.Length > 0)
            {
                // If more than one row matches, each row overwrites domCount, so the last row
                // wins.
                foreach (System.Data.DataRow row in rows)
                {
                    value = row[st.current_value];
                    if (value == null || !(value is int))
                        value = -1;

                    // A current_value that is not a boxed int, including DBNull, falls back to -1.
                    domCount = (int)value;
                }
            }
            else
            {
                domCount = -1;
            }

            if (domCount == -1)
                this.ListMode = ACLModes.NoRestrictions;
            else
                this.ListMode = ACLModes.WhiteList;
        }
    }
}
