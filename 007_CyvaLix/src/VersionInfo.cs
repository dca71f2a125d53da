/*
 * Holds the version as string constants; each instance property parses its part to an int, so
 * Major "7" gives 7.
 */
using System;

internal class VersionInfo
{
    public const string Major = "7";
    public const string Minor = "6";
    public const string Build = "0";

    public const string VersionString = "7.6.0";

    public int MajorVersion { get { return Convert.ToInt32(Major); } }
    public int MinorVersion { get { return Convert.ToInt32(Minor); } }
    public int BuildVersion { get { return Convert.ToInt32(Build); } }
}
