/*
 * Names a WMI class instance and a property on it as two strings. Both setters turn null into an
 * empty string and both getters return an empty string in place of null, so callers get a string
 * value back.
 */
namespace KW_ConfigTools
{
    internal class WMIItem
    {
        // Class Instance
        //

        private string _classinstance;
        internal string ClassInstance
        {
            set
            {
                // Null is replaced with an empty string, so a null read from configuration is kept
                // as empty.
                _classinstance = (value is null ? string.Empty : value);
            }

            get
            {
                if (!(_classinstance is null))
                    return _classinstance.ToString();
                else
                    return string.Empty;
            }
        }

        // Property Name
        //

        private string _propertyname;
        internal string PropertyName
        {
            set
            {
                _propertyname = (value is null ? string.Empty : value);
            }

            get
            {
                if (!(_propertyname is null))
                    return _propertyname.ToString();
                else
                    return string.Empty;
            }
        }

        // Constructer / Deconstructer
        //

        internal WMIItem() : this(string.Empty, string.Empty) { }
        /// <summary>
        /// The arguments go through the property setters, so null arguments are stored as empty
        /// strings.
        /// </summary>
        internal WMIItem(string CI, string PN)
        {
            ClassInstance = CI;
            PropertyName = PN;
        }

        ~WMIItem()
        {
            _classinstance = null;
            _propertyname = null;
        }
    }
}
