/*
 * Holds build constants and turns the revision string into a number.
 */
using System;
using CS_Utility_Lib;

namespace CS_Utility_Lib
{
    public class svn_rev
    {
        static public int REVNUM
        {
            get
            {
                try
                {
                    // Lower-casing lets Trim strip 'r' and 'm' of either case from both ends, so
                    // "R142M" gives "142"; a fractional value is truncated, and any parse failure
                    // or exception yields 0.
                    string num = svn_rev.SVN_REV.ToLower().Trim(' ', '\0', 'r', 'm');
                    double d = 0;
                    if (double.TryParse(num, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out d))
                    {
                        return (int)d;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch
                {
                    return 0;
                }
            }
        }
        public const string SVN_REV = "142";
        public const string BUILD_TIME = "Thu 12/07/2017  08:36 AM";
        public const string BUILD_MACHINE = "BUILD";
    }
}
