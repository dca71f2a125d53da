using System;

namespace BRIRONO.Shared.UtilityLib
{
    /// <summary>
    /// Enables values within an enum to provide an extended
    /// point of data.
    /// </summary>
    public class StringValueAttribute : Attribute
    {
        private string _value;

        public StringValueAttribute(string value)
        {
            _value = value;
        }

        /// <summary>
        /// Returns the text exactly as passed to the constructor, including null.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
        }
    }
}
