namespace KW_ConfigTools
{
    /// <summary>
    /// Message texts of the schedule dialog.
    /// </summary>
    internal static class Resources
    {
        internal const string RandomnessWarningTitle = "Randomness Changed";
        /// <summary>
        /// The {0} placeholder is for string.Format. The Yes, No and Cancel in the text name the
        /// buttons of a three-button message box.
        /// </summary>
        internal const string RandomnessWarningMsg = "The randomness spreads the requests of many kiosks to the {0} server over time.\r\n" +
            "A smaller value can make many kiosks contact the server at the same moment.\r\n\r\n" +
            "Click 'Yes' to keep the new value.\r\nClick 'No' to reset it.\r\nClick 'Cancel' to return to the dialog.";
    }
}
