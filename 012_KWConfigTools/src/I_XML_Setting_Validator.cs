/*
 * Asks whether a registry key, value name and value kind form a valid setting; the second
 * interface also returns the setting's tab, XML group and product type through out parameters.
 */
using System;
using Microsoft.Win32;

namespace KW_ConfigTools
{
    interface IXmlSettingValidator
    {
        bool IsSettingValid(String RegKeyName, String RegValName, RegistryValueKind RegValType);
    }

    interface IXmlSettingValidator2 : IXmlSettingValidator
    {
        bool GetSettingInfo(String RegKeyName, String RegValName, RegistryValueKind RegValType,
            out kw_tabs kwTab, out kw_xml_group xmlGroup, out byte productType);
    }
}
