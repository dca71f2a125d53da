/*
 * Holds compile-time string constants for the build's revision number, build time and build
 * machine.
 */
namespace System_Reporting_Tool
{
    class svn_rev
    {
        public const string SVN_REV = "79";
        public const string BUILD_TIME   = "Thu 12/07/2017  08:43 AM";
        public const string BUILD_MACHINE = "BUILD2";
    }
}
