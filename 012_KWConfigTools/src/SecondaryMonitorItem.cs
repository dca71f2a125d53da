/*
 * Holds a secondary screen URL and a custom interval, clamping the interval so it is never
 * negative.
 */
using System;

namespace KW_ConfigTools
{
    internal class SecondaryMonitorItem
    {
        // Secondary Url
        //

        private string sSecondaryUrl;

        // CustomInterval
        //
        private int iCustomInterval;


        // Constructer / Deconstructer
        //

        internal SecondaryMonitorItem()
        {
            sSecondaryUrl = string.Empty;
        }

        ~SecondaryMonitorItem()
        {
            sSecondaryUrl = string.Empty;
        }

        internal string Secondary_URL
        {
            set
            {
                sSecondaryUrl = value;
            }

            get
            {
                return sSecondaryUrl;
            }
        }

        internal int CustomInterval
        {
            set
            {
                // Negative values are raised to 0: setting -5 stores 0, while setting 30 stores
                // 30.
                iCustomInterval = Math.Max(value, 0);
            }

            get
            {
                return iCustomInterval;
            }
        }
    }
}
