using System;
using System.Management;

namespace BRIRONO.CS_Utility_Lib
{
  public class Utils
  {
    /// <summary>
    /// Holds the first result for the rest of the process, including a fallback value cached after
    /// a failed query.
    /// </summary>
    private static String _cacheGetDomainOrWorkgroupName = null;

    /// <summary>
    /// Returns the domain or workgroup name that either the local computer is a member of, 
    /// or the user has logged onto when authenticating to a local computer.
    /// </summary>
    /// <param name="Err">Returns whether any internal exceptions have been caught if there is any issue retrieving the information.
    /// If this is null, the method completed with no exceptions raised.</param>
    /// <returns></returns>
    public static String GetDomainOrWorkgroupName(out Exception Err)
    {
      // This value is returned if the WMI queries throw before replacing it.
      String PCDomainName = System.Environment.UserDomainName;
      Err = null;

      // A cached hit returns with Err null, even if the call that filled the cache failed.
      if (_cacheGetDomainOrWorkgroupName != null)
      {
        return _cacheGetDomainOrWorkgroupName;
      }

      try
      {


        using (ManagementObject compmngObj = new ManagementObject("Win32_ComputerSystem.Name='" + Environment.MachineName + "'"))
        {
          compmngObj.Get();
          // A missing domain value throws here and leaves the user's domain name as the result.
          PCDomainName = compmngObj["domain"].ToString();
        }

        // Backslashes and single quotes are escaped for the WQL string literal, so a'b becomes
        // a\'b.
        String escapedDomainName = PCDomainName.Replace("\\", "\\\\").Replace("'", "\\'");

        using (ManagementObjectSearcher moReport = new ManagementObjectSearcher("SELECT * FROM Win32_NTDomain WHERE DnsForestName = '" + escapedDomainName + "'"))
        {
          using (ManagementObjectCollection query2Coll2 = moReport.Get())
          {
            // Only the first matching row is used; with no match, the value from
            // Win32_ComputerSystem stays.
            foreach (ManagementObject field in query2Coll2)
            {
              PCDomainName = field["DomainName"].ToString();
              break;
            }
          }
        }

      }
      catch (Exception ex )
      {
        Err = ex;
        // We will just ignore exceptions and return whatever data may be there.
      }

      _cacheGetDomainOrWorkgroupName = PCDomainName;
      return PCDomainName;

    }

    /// <summary>
    /// Returns the domain or workgroup name that either the local computer is a member of, 
    /// or the user has logged onto when authenticating to a local computer.
    /// </summary>    
    /// <returns></returns>
    public static String GetDomainOrWorkgroupName()
    {      
      Exception tryOv;
      return GetDomainOrWorkgroupName(out tryOv);
    }

  }
}
