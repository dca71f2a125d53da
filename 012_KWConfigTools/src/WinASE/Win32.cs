namespace WinASE.Win32
{
    /// <summary>
    /// Windows message numbers.
    /// </summary>
    internal enum WM
    {
        KEYDOWN = 0x0100
    }
}
