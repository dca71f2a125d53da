/*
 * Holds one attract screen setting as a plain data object: a URL, an integer action code and a
 * timeout in seconds, each read and written through a property with no range check or conversion.
 */
using System;

namespace KW_ConfigTools
{
    // Attract screen config item
    //

    internal class AttractScreenItem
    {
        // Attract Url
        private string sAttractUrl;

        // Attract Action
        private int iAttractAction;

        // Attract Timeout
        private int iAttractTimeoutSec;

        // Constructer / Deconstructer
        //

        internal AttractScreenItem()
        {
            // Only the URL is set here, to empty rather than null; the action and timeout keep the
            // int default of 0 until assigned.
            sAttractUrl = string.Empty;
        }

        /// <summary>
        /// The finalizer just resets the fields to their defaults and releases nothing outside the
        /// object.
        /// </summary>
        ~AttractScreenItem()
        {
            sAttractUrl = string.Empty;
            iAttractAction = 0;
            iAttractTimeoutSec = 0;
        }

        internal string Attract_URL
        {
            set
            {
                sAttractUrl = value;
            }

            get
            {
                return sAttractUrl;
            }
        }

        internal int Attract_Action
        {
            set
            {
                iAttractAction = value;
            }

            get
            {
                return iAttractAction;
            }
        }

        internal int Attract_Timeout_Sec
        {
            set
            {
                iAttractTimeoutSec = value;
            }

            get
            {
                return iAttractTimeoutSec;
            }
        }
    }
}
