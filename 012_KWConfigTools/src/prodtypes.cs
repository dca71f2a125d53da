namespace KW_ConfigTools
{
    /// <summary>
    /// Product bits of a setting's prod_type. The tool manages the kiosk product's settings, bit
    /// 4, the same bit Settings_Table_Functions.Valid_Product keeps.
    /// </summary>
    internal enum prodtypes : byte
    {
        PROD_SETTINGS_MANAGER = 4
    }
}
