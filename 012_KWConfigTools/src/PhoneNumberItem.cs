/*
 * Holds one phone entry: the number, a display name, a URL and whether to show a dial pad. The
 * strings start empty and are returned as stored; the dial pad flag is kept as an int and exposed
 * as a bool.
 */
namespace KW_ConfigTools
{
        internal class PhoneNumberItem
        {

            // Phone Number
            //
            private string sPhoneNumber;
            private string sPhoneName;
            private string sPhoneUrl;
            /// <summary>
            /// The setter writes only 0 or 1, and the getter treats any positive value as true.
            /// </summary>
            private int dShowDialPad;


            // Constructer / Deconstructer
            //

            internal PhoneNumberItem()
            {
                sPhoneNumber = string.Empty;
                sPhoneName = string.Empty;
                sPhoneUrl = string.Empty;
                dShowDialPad = 0;
            }

            /// <summary>
            /// Resets the strings but leaves the dial pad flag as it is.
            /// </summary>
            ~PhoneNumberItem()
            {
                sPhoneNumber = string.Empty;
                sPhoneName = string.Empty;
                sPhoneUrl = string.Empty;
            }

            /// <summary>
            /// The setters store whatever is passed, null included, so the empty-string start from
            /// the constructor is not kept up.
            /// </summary>
            internal string Phone_Number
            {
                set
                {
                    sPhoneNumber = value;
                }

                get
                {
                    return sPhoneNumber;
                }
            }

            internal string Phone_Name
            {
                set
                {
                    sPhoneName = value;
                }

                get
                {
                    return sPhoneName;
                }
            }

            internal string Phone_URL
            {
                set
                {
                    sPhoneUrl = value;
                }

                get
                {
                    return sPhoneUrl;
                }
            }

            internal bool ShowDialpad
            {
                set
                {
                    dShowDialPad = (value == true ? 1 : 0);
                }

                get
                {
                    return dShowDialPad > 0;
                }
            }

        }
}
