/*
 * Defines the shared add-in surface: static settings lifecycle events with their argument type, an
 * attribute that names a configuration control type, a static properties holder and a per-add-in
 * settings store keyed by Guid. The internal On* methods are the entry points for the load/save
 * phases. Each first runs the assembly-list check and then works with its event. Each wraps any
 * failure in an AddinException. Properties hands out one shared DormeRoSettingsCollection. Methods
 * keeps AddonSetting arrays in a static Hashtable that GetSettings and SetSettings read and write.
 */
using System;

namespace KW_ConfigTools.AddonConfig
{
    public static class Events
    {
        public delegate void SettingsEventHandler(SettingsEventArgs e);
        /// <summary>
        /// Carries the settings location and whether XML is in use. Both setters are internal, so
        /// code outside this assembly can only read them; the parameterless constructor leaves the
        /// location null and the flag false.
        /// </summary>
        public class SettingsEventArgs
        {
            private bool _usingXML;
            public bool UsingXml
            {
                get { return this._usingXML; }
                internal set { this._usingXML = value; }
            }

            private string _settingsLoc;
            public string SettingsLocation
            {
                get { return this._settingsLoc; }
                internal set { this._settingsLoc = value; }
            }

            public SettingsEventArgs() { }
            public SettingsEventArgs(string settingsLoc, bool usingXML)
            {
                this._settingsLoc = settingsLoc;
                this._usingXML = usingXML;
            }
        }

        public static event SettingsEventHandler BeforeSettingsLoad;
        public static event SettingsEventHandler AfterSettingsLoad;

        public static event SettingsEventHandler BeforeSettingsSave;
        public static event SettingsEventHandler AfterSettingsSave;

        /// <summary>
        /// Pre-load hook. Any exception from the assembly check or from the event work is rethrown
        /// as an AddinException whose message names the phase, with the original kept as the inner
        /// exception so its stack trace survives.
        /// </summary>
        internal static void OnBeforeSettingsLoad(string settingsLoc, bool UsingXML)
        {
            try
            {
                BeforeSettingsLoad = null;

                //make sure all loaded method libraries are valid before continuing
                UtilityFunctions.GetAssemblyList();

                if (BeforeSettingsLoad != null)
                    BeforeSettingsLoad.Invoke(new SettingsEventArgs(settingsLoc, UsingXML));
            }
            catch (Exception ex)
            {
                // The doubled CRLF puts a blank line between the phase sentence and the original
                // message, so the details show as their own paragraph in a message box.
                throw new AddinException("An error occurred during the addin pre-load process.\r\n\r\nDetails:\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as OnBeforeSettingsLoad; only the event and the phase named in
        /// the error message differ.
        /// </summary>
        internal static void OnAfterSettingsLoad(string settingsLoc, bool UsingXML)
        {
            try 
            {
                AfterSettingsLoad = null;

                //make sure all loaded method libraries are valid before continuing
                UtilityFunctions.GetAssemblyList();

                if (AfterSettingsLoad != null)
                    AfterSettingsLoad.Invoke(new SettingsEventArgs(settingsLoc, UsingXML));
            }
            catch (Exception ex)
            {
                throw new AddinException("An error occurred during the addin post-load process.\r\n\r\nDetails:\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same pattern for the pre-save phase.
        /// </summary>
        internal static void OnBeforeSettingsSave(string settingsLoc, bool UsingXML)
        {
            try
            {
                BeforeSettingsSave = null;

                //make sure all loaded method libraries are valid before continuing
                UtilityFunctions.GetAssemblyList();

                if (BeforeSettingsSave != null)
                    BeforeSettingsSave.Invoke(new SettingsEventArgs(settingsLoc, UsingXML));
            }
            catch (Exception ex)
            {
                throw new AddinException("An error occurred during the addin pre-save process.\r\n\r\nDetails:\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same pattern for the post-save phase.
        /// </summary>
        internal static void OnAfterSettingsSave(string settingsLoc, bool UsingXML)
        {
            try
            {
                AfterSettingsSave = null;

                //make sure all loaded method libraries are valid before continuing
                UtilityFunctions.GetAssemblyList();

                if (AfterSettingsSave != null)
                    AfterSettingsSave.Invoke(new SettingsEventArgs(settingsLoc, UsingXML));
            }
            catch (Exception ex)
            {
                throw new AddinException("An error occurred during the addin post-save process.\r\n\r\nDetails:\r\n" + ex.Message, ex);
            }
        }
    }

    /// <summary>
    /// Names the control type that configures an add-in. It is checked once, at construction, so
    /// Value is always a non-null subclass of ConfigurationControlBase.
    /// </summary>
    public class AddonConfigControlAttribute : System.Attribute
    {
        private Type _value;
        public AddonConfigControlAttribute(Type value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            // IsSubclassOf is false for the type itself, so ConfigurationControlBase itself is
            // rejected; only a derived type passes.
            if (!value.IsSubclassOf(typeof(ConfigurationControlBase)))
                throw new ArgumentException("The type specified by the 'value' parameter must be a subclass of the '"
                    + typeof(ConfigurationControlBase).ToString() + "' type.", "value");

            this._value = value;
        }

        public Type Value { get { return this._value; } }
    }

    public static class Properties
    {
        /// <summary>
        /// Created once by the static initializer, and the property returns that same instance on
        /// every call, so all callers read and change one shared collection.
        /// </summary>
        private static DormeRoSettingsCollection _kw_settings = new DormeRoSettingsCollection();
        public static DormeRoSettingsCollection DormeRoSettings { get { return _kw_settings; } }

        /// <summary>
        /// Read from SubMain.silent on every access rather than cached, so it reflects the current
        /// value.
        /// </summary>
        public static bool Silent { get { return SubMain.silent; } }
    }

    public static class Methods
    {
        /// <summary>
        /// Keys are Guid.ToString() strings, so the same Guid always maps to the same entry. The
        /// field is internal, so other code in the assembly can reach the table directly.
        /// </summary>
        internal static System.Collections.Hashtable _settings_collection = new System.Collections.Hashtable();

        public static AddonSetting[] GetSettings(Guid Key)
        {
            object value = _settings_collection[Key.ToString()];
            // Uses an exact type comparison. A missing key, a stored null or a value of any other
            // type all give null, so callers must handle null.
            if (value == null || value.GetType() != typeof(AddonSetting[])) return null;
            return (AddonSetting[])value;
        }
        public static void SetSettings(Guid Key, AddonSetting[] asa)
        {
            // Overwrites any earlier array for the key; storing null makes later GetSettings calls
            // for that key return null.
            _settings_collection[Key.ToString()] = asa;
        }
    }
}
