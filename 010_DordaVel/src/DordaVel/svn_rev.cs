/*
 * Holds build stamp constants and turns the revision text into an integer, with 0 when it cannot
 * be parsed.
 */
using System;


namespace DordaVel
{
    public class svn_rev
    {
        public const string SVN_REV = "87";
        public const string BUILD_TIME = "Thu 12/07/2017  08:35 AM";
        public const string BUILD_MACHINE = "BUILD";

        public static int REVNUM
        {
            get
            {
                try
                {
                    // Lowercasing first lets the trim drop 'R' or 'M' too, but only at the ends,
                    // so "r87m" becomes "87".
                    var rv = SVN_REV.ToLower().Trim(' ', '\0', 'r', 'm');

                    double d;

                    if (double.TryParse(rv, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out d))
                    {
                        // The cast truncates toward zero, so "87.9" gives 87.
                        return (int) d;
                    }

                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }
    }
}
