/*
 * Reads setting rows from SubMain.Settings and turns them into read-only DormeRoSetting objects.
 * Along the way it splits a stored key path such as "HKCU\Software\X" into a registry hive and the
 * path below it. The DormeRoSettingsCollection indexer does the lookup and returns null both for a
 * missing row and for a row it cannot convert. UtilityFunctions holds the reflection steps for
 * add-ins: load an assembly from a path, find a type in it, read the config-control type named by
 * its attribute, and create an instance. Each of these returns null on null or empty input and
 * wraps other failures in an AddinException.
 */
using System;
using System.Data;

namespace KW_ConfigTools.AddonConfig
{
    // Referenced Helper Class.
    /// <summary>
    /// This Class represents a cooresponding "Row" from the Settings.Xml File.
    /// </summary>
    public class DormeRoSetting
    {
        private RegistryHives _registry_hive;
        private string _registry_key_path;
        private string _registry_value_name;
        private RegistryValueTypes _registry_value_type;
        private object _value;
        private object _default_value;

        public RegistryHives RegistryHive
        {
            get { return _registry_hive; }
        }

        public string RegistryKeyPath
        {
            get { return _registry_key_path; }
        }

        public string RegistryValueName
        {
            get { return _registry_value_name; }
        }

        public RegistryValueTypes RegistryValueType
        {
            get { return _registry_value_type; }
        }

        public object CurrentValue
        {
            get { return _value; }
        }

        public object DefaultValue
        {
            get { return _default_value; }
        }

        public DormeRoSetting(RegistryHives RegHive, string RegKeyPath, string RegValueName, RegistryValueTypes RegValueType, object DefaultVal, object CurrentVal)
        {
            _registry_hive = RegHive;
            _registry_key_path = RegKeyPath;
            _registry_value_name = RegValueName;
            _registry_value_type = RegValueType;
            _default_value = DefaultVal;
            _value = CurrentVal;
        }
    }

    /// <summary>
    /// Looks up settings rows in SubMain.Settings by key path and value name, and turns each row
    /// into a DormeRoSetting.
    /// </summary>
    public class DormeRoSettingsCollection
    {
        /// <summary>
        /// Looks up a row by key path and value name. Any exception while reading or converting the
        /// row is swallowed and becomes null, so callers cannot tell a bad row from a missing one.
        /// Examples are a value type string that does not parse, or a fixed_location cell that
        /// cannot convert to a bool.
        /// </summary>
        public DormeRoSetting this[string RegKey, string ValName]
        {
            get
            {
                try
                {
                    //Get the settings within the Settings.xml by Registry Key Path and Value Name...
                    DataRow row = SubMain.Settings[RegKey, ValName];

                    //Null check...
                    if (row == null)
                    {
                        //Null.
                        return null;
                    }

                    //Not null, deal with actual data...
                    RegistryHives hive = RegistryHives.NONE;
                    object value = row[SubMain.Settings.current_value];
                    object defaultValue = row[SubMain.Settings.default_value];
                    string regValue = row[SubMain.Settings.registry_value_name].ToString();
                    RegistryValueTypes type = (RegistryValueTypes)StringEnum.Parse(typeof(RegistryValueTypes), row[SubMain.Settings.registry_value_type].ToString());
                    string regpath = row[SubMain.Settings.registry_key_path].ToString();
                    // The upper-cased copy is only used to test the prefix without regard to case.
                    // The kept path is cut from regpath, so its own casing survives:
                    // "hkcu\Software\Foo" matches HKCU\, and Substring(5) leaves "Software\Foo".
                    string ucpath = regpath.ToUpper();

                    if (ucpath.StartsWith(@"HKCR\"))
                    {
                        hive = RegistryHives.HKEY_CLASSES_ROOT;
                        regpath = regpath.Substring(5);
                    }
                    else if (ucpath.StartsWith(@"HKCC\"))
                    {
                        hive = RegistryHives.HKEY_CURRENT_CONFIG;
                        regpath = regpath.Substring(5);
                    }
                    else if (ucpath.StartsWith(@"HKCU\"))
                    {
                        hive = RegistryHives.HKEY_CURRENT_USER;
                        regpath = regpath.Substring(5);
                    }
                    else if (ucpath.StartsWith(@"HKLM\"))
                    {
                        hive = RegistryHives.HKEY_LOCAL_MACHINE;
                        regpath = regpath.Substring(5);
                    }
                    else if (ucpath.StartsWith(@"HKU\"))
                    {
                        hive = RegistryHives.HKEY_USERS;
                        // HKU\ is one character shorter than the other prefixes, so only four
                        // characters are cut.
                        regpath = regpath.Substring(4);
                    }
                    else if (Convert.ToBoolean(row[SubMain.Settings.fixed_location]))
                    {
                        hive = RegistryHives.HKEY_LOCAL_MACHINE;
                        regpath = @"SOFTWARE\DormeRo\" + regpath;
                    }
                    else
                    {
                        hive = RegistryHives.NONE;
                    }

                    //Return Value...
                    return new DormeRoSetting(hive, regpath, regValue, type, defaultValue, value);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }

    internal static class UtilityFunctions
    {
        /// <summary>
        /// Returns the Type held by the first AddonConfigControlAttribute on the given type, or
        /// null when the type is null or has no such attribute. Because inherit is false, the
        /// attribute must sit on the type itself, not on a base class.
        /// </summary>
        public static Type GetAddonConfigTypeFromAddonType(Type type)
        {
            try
            {
                //NULL check...
                if (type == null)
                {
                    //Null Argument...
                    return null;
                }

                //Valid argument...

                //Get the custom attributes...
                object[] customAttribs = type.GetCustomAttributes(typeof(AddonConfigControlAttribute), false);

                //Deal with the custom attributes...
                AddonConfigControlAttribute[] configCtrlAtts = customAttribs as AddonConfigControlAttribute[];
                // GetCustomAttributes called with an attribute type returns an array of that type,
                // which is why the as-cast succeeds. If several attributes are present, only the
                // first is used.
                if (configCtrlAtts != null && configCtrlAtts.Length > 0)
                {
                    //There should be ONLY one attribute, again, User Must Supply ONLY ONE Config Type!
                    return (configCtrlAtts[0].Value);
                }
                else
                {
                    //Didn't have any custom attribs...
                    return null;
                }
            }
            catch (Exception x)
            {
                throw new AddinException("Failed to get addin config type from type '" + type.FullName + "' from assembly '" + type.Assembly.Location + "'.", x);
            }
        }

        public static System.Reflection.Assembly LoadAsm(string AsmPath)
        {
            try
            {
                //Error check...
                if (string.IsNullOrEmpty(AsmPath))
                {
                    //Invalid path...
                    return null;
                }

                //Valid path...
                return System.Reflection.Assembly.LoadFrom(AsmPath);
            }
            catch (Exception x)
            {
                throw new AddinException("Failed to load addin assembly '" + AsmPath + "'.", x);
            }
        }

        /// <summary>
        /// Passing false to GetType makes an unknown type name return null instead of throwing. A
        /// null result therefore means either bad input or a name not found in the assembly.
        /// </summary>
        public static Type GetTypeFromAsm(System.Reflection.Assembly asm, string typename)
        {
            try
            {
                //Error check...
                if (asm == null || string.IsNullOrEmpty(typename))
                {
                    //NULL inputs...
                    return null;
                }

                //Valid Inputs...
                return asm.GetType(typename, false);
            }
            catch (Exception x)
            {
                throw new AddinException("Failed to load addin type '" + typename + "' from assembly '" + asm.Location + "'.", x);
            }
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor. A type without one,
        /// or a constructor that throws, ends up wrapped in an AddinException.
        /// </summary>
        public static object GetInstanceOfType(Type type)
        {
            try
            {
                if (type == null)
                {
                    //Invalid Type...
                    return null;
                }

                //Valid Type...
                return System.Activator.CreateInstance(type);
            }
            catch (Exception x)
            {
                throw new AddinException("Failed to create instance of addin type '" + type.FullName + "' from assembly '" + type.Assembly.Location + "'.", x);
            }
        }

        /// <summary>
        /// Builds a new Generic_Lists on every call and fills it from SubMain.Settings as it stands
        /// at the time of the call.
        /// </summary>
        public static I_DotNetAssemblies GetAssemblyList()
        {
            I_DotNetAssemblies i_asm_list = new Generic_Lists();

            //Load it from the settings.xml NOW!
            i_asm_list.Load_From_Settings_Table(ref SubMain.Settings);

            //Return it...
            return i_asm_list;
        }
    }
}
