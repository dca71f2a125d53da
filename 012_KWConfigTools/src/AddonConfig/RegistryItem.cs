/*
 * Lists the registry hives and value types, tagging each member with a short StringValue text;
 * NONE carries an empty string and takes the implicit value 0.
 */
using System;
using Microsoft.Win32;


namespace KW_ConfigTools.AddonConfig
{
    public enum RegistryHives
    {
        [StringValue("")]
        NONE,
        [StringValue("HKCR")]
        HKEY_CLASSES_ROOT,
        [StringValue("HKCU")]
        HKEY_CURRENT_USER,
        [StringValue("HKLM")]
        HKEY_LOCAL_MACHINE,
        [StringValue("HKU")]
	    HKEY_USERS,
        [StringValue("HKCC")]
	    HKEY_CURRENT_CONFIG
    };

    public enum RegistryValueTypes
    {
        [StringValue("string")]
        StringType,
        [StringValue("dword")]
        DWordType
    };
}
