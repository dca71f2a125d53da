using System;

namespace KW_ConfigTools.AddonConfig
{
    /// <summary>
    /// Raised when an add-in's assembly, type, configuration control or settings hook fails.
    /// </summary>
    public class AddinException : Exception
    {
        public AddinException(string message)
            : base(message)
        {
        }

        public AddinException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
