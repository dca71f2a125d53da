/*
 * Constants record the build's revision, time and machine, and the revision is also exposed as an
 * integer.
 */
namespace KW_ConfigTools {
  public class svn_rev {
    public const string SVN_REV = "873";
    public const string BUILD_TIME = "12/6/2017 6:59:23 PM";
    public const string BUILD_MACHINE = "BUILD2";

    public static int REVNUM {
      // Parsed on each read; int.Parse throws FormatException if SVN_REV is not an integer.
      get {return int.Parse(SVN_REV);}
    }
  }
}
