using System;

namespace KWVLKBLDLTool
{
    // This class stores the subversion revision number and build date
    // for automatic build and release tracking.
    public class SVNINFO
    {
        public const string BuildTime = "11/10/2015 7:01:31 PM";
        public const string BuildMachine = "BUILD2";
        public const string RevisionString = "235";
        /// <summary>
        /// These three members hold the same revision and must be changed together.
        /// </summary>
        public const Int32 RevisionNumber = 235;
        public const String RevisionNumberString = "235";
    }
}
