namespace KW_ConfigTools
{
    /// <summary>
    /// How an input device's data goes to its navigate page: the index in FormListAdd's
    /// comboInput_Nav_Data (Get, Post, JavaScript).
    /// </summary>
    internal enum InputData
    {
        Navigate_Page_via_GET = 0
    }
}
