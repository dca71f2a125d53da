/*
 * Attaches one string to a code element, set at construction and read back through Value; no
 * AttributeUsage is declared, so the defaults apply.
 */
using System;

namespace System
{
    public class StringValueAttribute : Attribute
    {
        #region Variables
        private string _value;
        #endregion

        #region Constructor
        public StringValueAttribute(string value)
        {
            _value = value;
        }
        #endregion

        #region Properties
        public string Value { get { return _value; } }
        #endregion
    }
}
