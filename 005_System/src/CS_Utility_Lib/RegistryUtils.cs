/*
 * Opens and creates registry keys in a chosen 32- or 64-bit view on CLR versions 1.0 through 4.0,
 * reaching internal RegistryKey members by reflection where the public API offers nothing. Each
 * public method first asks Use64BitOperation whether a 64-bit view is possible on this OS and
 * processor, then validates the name in a way that depends on the CLR version. On 1.x to 3.5 it
 * gets a raw handle from Advapi32, wraps it in a RegistryKey through non-public constructors, and
 * writes the private keyName so Name shows the full path. On 4.0 it uses OpenBaseKey with a
 * RegistryView, then OpenSubKey or CreateSubKey. CreateRegKey tries OpenRegKey first, and any
 * other CLR version throws NotImplementedException.
 */
using System;
using System.Security.Principal;

using Microsoft.Win32;

using CS_Utility_Lib.Win32;
using System.Security.AccessControl;


namespace CS_Utility_Lib
{
  /// <summary>
  /// Static helpers only; the one field is the shared invalid-handle constant.
  /// </summary>
  public class RegistryUtils
  {
    /// <summary>
    /// Handle value Advapi32 reports as invalid; native handle results are compared against both
    /// this and IntPtr.Zero before they are wrapped.
    /// </summary>
    static IntPtr _RegUtils_InvalidPtr = 
      new IntPtr(Advapi32.INVALID_HANDLE_VALUE);
    
    
    /// <summary>
    /// Opens the specified registry key, associated with the current CLR 
    /// version the method is running on.
    /// </summary>
    /// <param name="hKey">
    ///   An HKEY constant to specify which specify a registry key. Utilize the 
    ///   appropriate RegistryHive constants enumeration for this value.
    /// </param>
    /// <param name="name">
    ///   The sub registry to open. Use backslashes to specify deeper sub registry keys, 
    ///   but do not start/end the root name with a backslash.
    /// </param>
    /// <param name="writeable">
    ///   If the registry key should be opened in read only mode or writing should also be allowed.
    /// </param>
    /// <param name="registry64">
    ///   If the registry key in question is a 64 bit registry. (Ignored on older operating systems like Windows 2000 or lower).
    ///   Also if KeyWow64 32Key is specified, the method will use the 32 bit registry, and ignore this constant.
    /// </param>
    /// <returns></returns>
    public static RegistryKey OpenRegKey(RegistryHive hKey, String name, bool writeable, bool registry64)
    {     
      bool ignored = false;
      // The 64-bit decision is stored in PreXP and the pre-XP flag comes back through ignored;
      // later calls pass PreXP as the registry64 argument and ignored as the PreXP argument, which
      // matches the helpers' parameter order.
      bool PreXP = Use64BitOperation(registry64, out ignored);
      // RegistryHive values equal the predefined HKEY handle values, so the enum converts directly
      // into a hive handle.
      IntPtr hhive = new IntPtr((Int32)hKey);
      // Major.minor of the running CLR, e.g. 2.0 or 4.0; each switch below branches on this
      // string, and versions not listed end in NotImplementedException.
      String NetVer = System.Environment.Version.Major.ToString() + "." + System.Environment.Version.Minor.ToString();
      
      switch (NetVer)
      {
        case "1.0":
        case "1.1":

          // CLR 1.x validates by hand: null throws ArgumentNullException, and a 255-character name
          // throws while 254 characters pass.
          if (name == null)
            throw new ArgumentNullException("name");

          if (name.Length >= 255)
            throw new ArgumentException("Registry subkeys should not be greater than or equal to 255 characters.", "name");

          break;

        case "2.0":
        case "3.0":
        case "3.5":       
                           
          // CLR 2.0 to 3.5 use RegistryKey's non-public static ValidateKeyName; an exception it
          // throws reaches the caller wrapped in TargetInvocationException, as MethodInfo.Invoke
          // does.
          Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
          if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");
          System.Reflection.MethodInfo ValidateKey = RegKeyHnd.GetMethod("ValidateKeyName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);                    
          if (ValidateKey == null) throw new Exception("Failed to get ValidateKeyName Method.");
          ValidateKey.Invoke(null, new object[] { name });

          break;

      }


      // An empty name means the hive itself: old CLRs wrap the raw hive handle, and CLR 4.0 opens
      // the base key in the chosen view, where writeable is not used.
      if (name.Length == 0)
      {
        switch (NetVer)
        {
          case "1.0":
          case "1.1":       
          case "2.0":       
          case "3.0":       
          case "3.5":         
              
            return OpenRegKey_IntPtr2RegistryKey(hhive, writeable);                                                                               

          case "4.0":

            return OpenRegKey_OpenBaseKey(hKey, PreXP, ignored);  

          default:

            throw new NotImplementedException("CLR v" + NetVer + " is not supported.");

        }
      }
            
      switch (NetVer)
      {
        case "1.0":
        case "1.1":
        case "2.0":
        case "3.0":         
        case "3.5":

          Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
          if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");
          System.Reflection.MethodInfo GetBaseKey = RegKeyHnd.GetMethod("GetBaseKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
          if (GetBaseKey == null) throw new Exception("Failed to get GetBaseKey Method.");
          // The base key is fetched only for its display name, e.g. HKEY_LOCAL_MACHINE, used in
          // the keyName fix-up below; if it is null the path is left as the bare subkey name.
          Object BaseKey = GetBaseKey.Invoke(null, new object[] {hhive});
          RegistryKey CurrentKey = null;
          String KeyName = null;

          if (BaseKey != null)
          {
            CurrentKey = (RegistryKey)BaseKey;
            KeyName = CurrentKey.Name;
          }

          String tempName;
          // Native open; it returns Zero when the key cannot be opened, except that access denial
          // throws SecurityException.
          IntPtr ptrOut = OpenRegKey_getIntPtr(hhive, name, writeable, PreXP, ignored, out tempName);

          // A missing key yields null rather than an exception.
          if (ptrOut == System.IntPtr.Zero || ptrOut == _RegUtils_InvalidPtr) return null;

          CurrentKey = OpenRegKey_IntPtr2RegistryKey(ptrOut, writeable);
          
          // The wrapping constructor takes only a handle and a flag, so the path is supplied
          // through the private keyName field: hive LocalMachine with name SOFTWARE\Foo gives Name
          // HKEY_LOCAL_MACHINE\SOFTWARE\Foo.
          System.Reflection.FieldInfo Fiinfo = RegKeyHnd.GetField("keyName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
          if (Fiinfo == null) throw new Exception("Failed to get keyName variable.");
          KeyName = KeyName == null ? name : KeyName + "\\" + name;          
          Fiinfo.SetValue(CurrentKey, KeyName);

          return CurrentKey;

        case "4.0":

          // CLR 4.0 opens the hive in the view picked from the 64-bit decision and pre-XP flag,
          // then opens the subkey on it; OpenSubKey returns null for a missing key.
          RegistryKey RetBaseKeyObj = OpenRegKey_OpenBaseKey(hKey, PreXP, ignored);

          return OpenRegKey_OpenSubKey(RetBaseKeyObj, name, writeable);        
      }

      throw new NotImplementedException("CLR v" + NetVer + " is not supported.");
    }
    
    /// <summary>
    /// Opens the specified registry key, associated with the current CLR 
    /// version the method is running on.
    /// </summary>
    /// <param name="hKey">
    ///   An HKEY constant to specify which specify a registry key. Utilize the 
    ///   appropriate RegistryHive constants enumeration for this value.
    /// </param>
    /// <param name="name">
    ///   The sub registry to open. Use backslashes to specify deeper sub registry keys, 
    ///   but do not start/end the root name with a backslash.
    /// </param>
    /// <param name="registry64">
    ///   If the registry key in question is a 64 bit registry. (Ignored on older operating systems like Windows 2000 or lower).
    ///   Also if KeyWow64 32Key is specified, the method will use the 32 bit registry, and ignore this constant.
    /// </param>    
    /// <returns></returns>
    public static RegistryKey CreateRegKey(RegistryHive hKey, String name, bool registry64)
    {
      bool ignored = false;
      // Same setup and name validation as OpenRegKey.
      bool PreXP = Use64BitOperation(registry64, out ignored);
      IntPtr hhive = new IntPtr((Int32)hKey);
      String NetVer = System.Environment.Version.Major.ToString() + "." + System.Environment.Version.Minor.ToString();
      
      switch (NetVer)
      {
        case "1.0":
        case "1.1":

          if (name == null)
            throw new ArgumentNullException("name");

          if (name.Length >= 255)
            throw new ArgumentException("Registry subkeys should not be greater than or equal to 255 characters.", "name");

          break;

        case "2.0":
        case "3.0":
        case "3.5":

          Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
          if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");
          System.Reflection.MethodInfo ValidateKey = RegKeyHnd.GetMethod("ValidateKeyName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);          
          if (ValidateKey == null) throw new Exception("Failed to get ValidateKeyName Method.");          
          ValidateKey.Invoke(null, new object[] { name });

          break;

      }
                        
      RegistryKey ret;
      // An existing key is returned opened for writing. PreXP, already the 64-bit decision, goes
      // in as registry64; that decision is true only when requested on IA64 or AMD64, so
      // recomputing it inside OpenRegKey gives the same value.
      ret = OpenRegKey(hKey, name, true, PreXP);
      if (ret != null)
        return ret;

      switch (NetVer)
      {
        case "1.0":
        case "1.1":
        case "2.0":
        case "3.0":
        case "3.5":
          hhive = new IntPtr((Int32)hKey);
          
          Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");          
          if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");
          System.Reflection.MethodInfo GetBaseKey = RegKeyHnd.GetMethod("GetBaseKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
          if (GetBaseKey == null) throw new Exception("Failed to get GetBaseKey Method.");
          // As in OpenRegKey, the base key is fetched only for its name.
          Object BaseKey = GetBaseKey.Invoke(null, new object[] { hhive });
          RegistryKey CurrentKey = null;
          String KeyName = null;

          if (BaseKey != null)
          {
            CurrentKey = (RegistryKey)BaseKey;
            KeyName = CurrentKey.Name;
          }

          
          IntPtr ptrOut;
          String tempRtn;
          // RegCreateKeyEx creates the key or opens it if it exists, with read-write access; on
          // failure the helper either raises through RegistryKey's Win32Error or returns Zero,
          // which becomes null here.
          ptrOut = CreateRegKey_getIntPtr(hKey, name, true, PreXP, ignored, out tempRtn);

          if (ptrOut == System.IntPtr.Zero || ptrOut == _RegUtils_InvalidPtr) return null;

          CurrentKey = OpenRegKey_IntPtr2RegistryKey(ptrOut, true);

          // Same keyName fix-up as OpenRegKey, so Name carries the hive prefix.
          System.Reflection.FieldInfo Fiinfo = RegKeyHnd.GetField("keyName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
          if (Fiinfo == null) throw new Exception("Failed to get keyName variable.");
          KeyName = KeyName == null ? name : KeyName + "\\" + name;
          Fiinfo.SetValue(CurrentKey, KeyName);

          return CurrentKey;

        case "4.0":

          // OpenRegKey with an empty name returns the base key in the selected view, and
          // CreateSubKey creates or opens the path beneath it with write access.
          RegistryKey RetBaseKeyObj = OpenRegKey(hKey, String.Empty, true, PreXP);

          return RetBaseKeyObj.CreateSubKey(name);          
      }

      throw new NotImplementedException("CLR v" + NetVer + " is not supported.");
    }

    #region Wrapper Methods

    /// <summary>
    /// Opens name under the hive handle with RegOpenKeyEx and returns the raw handle, or
    /// IntPtr.Zero when the call fails or gives no usable handle; FixedName returns the path
    /// actually passed to the API.
    /// </summary>
    private static IntPtr OpenRegKey_getIntPtr(IntPtr hKey, String name, Boolean writeable, bool registry64, bool PreXP, out String FixedName)
    {
      IntPtr regKeyObj = IntPtr.Zero;

      Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
      if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");
      // The name is passed through RegistryKey's non-public FixupName first, so the native call
      // sees the framework's normalized form of the path.
      System.Reflection.MethodInfo FixUpName = RegKeyHnd.GetMethod("FixupName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
      if (FixUpName == null) throw new Exception("Failed to get FixupName Method.");

      Object newName = FixUpName.Invoke(null, new object[] { name });
      FixedName = (String)newName;
      Int32 dwAccess = 0;

      if (writeable)
      {
        // Write access always includes read.
        dwAccess = Advapi32.KEY_WRITE | Advapi32.KEY_READ;
      }
      else
      {
        dwAccess = Advapi32.KEY_READ;
      }

      // WOW64 view flags are added only from XP on; when registry64 is false, including on 32-bit
      // hardware, the 32-bit view flag is set explicitly.
      if (!PreXP)
      {
        if (registry64)
        {
          dwAccess = dwAccess | Advapi32.KEY_WOW64_64KEY;
        }
        else
        {
          dwAccess = dwAccess | Advapi32.KEY_WOW64_32KEY;
        }
      }

      Int32 Result = Advapi32.RegOpenKeyEx(hKey, FixedName, 0, dwAccess, out regKeyObj);

      if (Result == Winerror.ERROR_SUCCESS)
      {
        if (regKeyObj == IntPtr.Zero || regKeyObj == _RegUtils_InvalidPtr)
        {
          return IntPtr.Zero;
        }

        return regKeyObj;
      }
      else
      {
        // Access denied and code 1346 become SecurityException; any other failure, such as a
        // missing key, falls through to IntPtr.Zero.
        if (Result == Winerror.ERROR_ACCESS_DENIED ||
          Result == 1346)
        {          
          throw new System.Security.SecurityException("Requested registry access is not allowed.");
        }
      }


      return IntPtr.Zero;
    }

    /// <summary>
    /// Wraps a native key handle in a RegistryKey through its non-public constructor; Zero and
    /// invalid handles give null.
    /// </summary>
    private static RegistryKey OpenRegKey_IntPtr2RegistryKey(IntPtr hRegHandle, bool writeable)
    {            
      if (hRegHandle == IntPtr.Zero || (IntPtr)hRegHandle == _RegUtils_InvalidPtr)
      {
        return null;
      }

      string NetVer = System.Environment.Version.Major.ToString() + "." + System.Environment.Version.Minor.ToString();
      switch (NetVer)
      {
        case "1.0":
        case "1.1":
                    
          // CLR 1.x RegistryKey takes the IntPtr directly.
          return (RegistryKey)OpenRegKey_RegistryKeyConstructor(typeof(IntPtr), hRegHandle, writeable);
                    

        case "2.0":
        case "3.0":
        case "3.5":

          // CLR 2.0 to 3.5 first wrap the handle in a SafeRegistryHandle through its non-public
          // (IntPtr, bool) constructor.
          Type RegHandle = Type.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
          if (RegHandle == null) throw new Exception("Failed to get SafeRegistryHandle Type.");
          System.Reflection.ConstructorInfo RegHandleConstructor = RegHandle.GetConstructor(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
            new Type[] { typeof(IntPtr), typeof(bool) }, null);
          if (RegHandleConstructor == null) throw new Exception("Failed to get SafeRegistryHandle Constructor.");
          // The second constructor argument is false only for predefined hive handles other than
          // PerformanceData; opened or created subkey handles are owned and closed with the key.
          Object RegKeyObj = RegHandleConstructor.Invoke(new object[] { hRegHandle, !Enum.IsDefined(typeof(RegistryHive), ((IntPtr)hRegHandle).ToInt32()) || ((IntPtr)hRegHandle).ToInt32() == (Int32)RegistryHive.PerformanceData });
          

          // RegistryKey's (SafeRegistryHandle, bool) constructor then takes that object; CLR 4.0
          // lands in the default case, so 4.0 paths use OpenBaseKey instead of this method.
          return OpenRegKey_RegistryKeyConstructor(Type.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle"), RegKeyObj, writeable);

        default:

          throw new NotImplementedException("CLR v" + NetVer + " is not supported.");

      }
    }

    /// <summary>
    /// Finds RegistryKey's non-public constructor whose parameters are hndType and bool, and
    /// invokes it with the handle object and writeable.
    /// </summary>
    private static RegistryKey OpenRegKey_RegistryKeyConstructor(Type hndType, Object hndObj, Boolean writeable)
    {
      
      Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
      if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");
      
      System.Reflection.ConstructorInfo RegKeyConstructor = RegKeyHnd.GetConstructor(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
        new Type[] { hndType, typeof(bool) }, null);
      if (RegKeyConstructor == null) throw new Exception("Failed to get RegistryKey Constructor.");
      Object RetObj = RegKeyConstructor.Invoke(new object[] { hndObj, writeable });

      return (RegistryKey)RetObj;
    }

    /// <summary>
    /// CLR 4.0 only: picks a RegistryView member and calls RegistryKey.OpenBaseKey. On XP and
    /// later, registry64 true gives Registry64 and false gives Registry32; pre-XP systems get
    /// Default whatever registry64 is.
    /// </summary>
    private static RegistryKey OpenRegKey_OpenBaseKey(RegistryHive hKey, bool registry64, bool PreXP)
    {
      string NetVer = System.Environment.Version.Major.ToString() + "." + System.Environment.Version.Minor.ToString();
      switch (NetVer)
      {
        case "4.0":

          Type RegViewHnd = Type.GetType("Microsoft.Win32.RegistryView");
          if (RegViewHnd == null) throw new Exception("Failed to get RegistryView Type.");

          System.Reflection.FieldInfo RegistryView;

          if (!PreXP)
          {
            if (registry64)
            {
              RegistryView = RegViewHnd.GetField("Registry64");
            }
            else
            {
              RegistryView = RegViewHnd.GetField("Registry32");
            }
          }
          else
          {
            RegistryView = RegViewHnd.GetField("Default");
          }

          if (RegistryView == null) throw new Exception("Failed to get RegistryView Field.");
          // The field's constant is read as int and boxed back into a RegistryView, the argument
          // type OpenBaseKey needs through Invoke.
          int ViewValue = (int)RegistryView.GetValue(RegViewHnd); 
          object ViewObj = Enum.ToObject(RegViewHnd, ViewValue);                              

          if (ViewObj == null) throw new Exception("Failed to get RegistryView Enum object.");

          Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
          if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");         

          System.Reflection.MethodInfo RegOpenBaseKeyInfo = RegKeyHnd.GetMethod("OpenBaseKey", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
          if (RegOpenBaseKeyInfo == null) throw new Exception("Failed to get OpenBaseKey Method.");
          Object RetRegBaseKeyObj = RegOpenBaseKeyInfo.Invoke(null, new object[] { hKey, ViewObj });

          return (RegistryKey)RetRegBaseKeyObj;    

        default:

          throw new NotImplementedException("CLR v" + System.Environment.Version.Major + "." 
            + System.Environment.Version.Minor + " is not supported.");

      }

    }

    /// <summary>
    /// CLR 4.0 only: calls RegistryKey.OpenSubKey(string, bool) on regKey by reflection; the result
    /// is null when the subkey does not exist.
    /// </summary>
    private static RegistryKey OpenRegKey_OpenSubKey(RegistryKey regKey, String name, Boolean writeable)
    {
      string NetVer = System.Environment.Version.Major.ToString() + "." + System.Environment.Version.Minor.ToString();
      switch (NetVer)
      {
        case "4.0":

          Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
          if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");          
          System.Reflection.MethodInfo RegOpenSubKeyInfo = RegKeyHnd.GetMethod("OpenSubKey", 
            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null,
            new Type[] { typeof(String), typeof(Boolean) }, null);
          if (RegOpenSubKeyInfo == null) throw new Exception("Failed to get OpenSubKey Method.");          
          Object RetRegSubKeyObj = RegOpenSubKeyInfo.Invoke(regKey, new object[] { name, writeable });

          return (RegistryKey)RetRegSubKeyObj;

        default:

          throw new NotImplementedException("CLR v" + System.Environment.Version.Major + "."
            + System.Environment.Version.Minor + " is not supported.");

      }
    }
       

    #endregion

    #region Internal Methods



    /// <summary>
    /// This method figures out if the windows 64 bit type of operation being requested is possible
    /// </summary>
    /// <param name="Request64Bit">This being true, means a 64 bit operation has been requested</param>
    /// <param name="oldSystem">This returns true if the reg operation should be done in the old windows 2000/XP way.</param>
    /// <returns></returns>
    private static bool Use64BitOperation(bool Request64Bit, out bool oldSystem)
    {
      // The request survives only if 64-bit was asked for and the processor architecture is IA64
      // or AMD64; otherwise the result is false.
      bool ret = Request64Bit;
      Kernel32.SYSTEM_INFO sysInfo = new Kernel32.SYSTEM_INFO();

      // Windows 5.1 (XP) and later count as current: version 5.0 sets oldSystem true, while 5.1
      // and 6.x set it false.
      if (Environment.OSVersion.Version.Major > 5 ||
        (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1))
      {
        oldSystem = false;
      }
      else
      {
        oldSystem = true;
      }

      // Architecture is queried only for a 64-bit request; a false request returns false at once.
      if (ret)
      {
        if (oldSystem)
        {
          // GetNativeSystemInfo reports the real processor even to a 32-bit process under WOW64;
          // pre-XP systems use GetSystemInfo.
          Kernel32.GetSystemInfo(ref sysInfo);
        }
        else
        {
          Kernel32.GetNativeSystemInfo(ref sysInfo);
        }
        
        if (sysInfo.wProcessorArchitecture != Kernel32.PROCESSOR_ARCHITECTURE_IA64 && 
            sysInfo.wProcessorArchitecture != Kernel32.PROCESSOR_ARCHITECTURE_AMD64)
        {
            ret = false;
        }

      }

      return ret;
    }

    /// <summary>
    /// Creates or opens name under the hive with RegCreateKeyEx and returns the raw handle; on
    /// failure it passes the error code to RegistryKey's non-public Win32Error and returns
    /// IntPtr.Zero if that call returns.
    /// </summary>
    private static IntPtr CreateRegKey_getIntPtr(RegistryHive hKey, String name, Boolean writeable, bool registry64, bool PreXP, out String FixedName)
    {
      Int32 dwDisposition = 0;
      IntPtr ret = IntPtr.Zero;
      IntPtr hRegHandle = new IntPtr((Int32)hKey);
      IntPtr subHnd;
      subHnd = IntPtr.Zero;
      Int32 dwAccess = 0;
      Type RegKeyHnd = Type.GetType("Microsoft.Win32.RegistryKey");
      if (RegKeyHnd == null) throw new Exception("Failed to get RegistryKey Type.");
      System.Reflection.MethodInfo FixUpName = RegKeyHnd.GetMethod("FixupName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
      if (FixUpName == null) throw new Exception("Failed to get FixupName Method.");

      Object newName = FixUpName.Invoke(null, new object[] { name });
      FixedName = (String)newName;

      if (writeable)
      {
        dwAccess = Advapi32.KEY_WRITE | Advapi32.KEY_READ;
      }
      else
      {
        dwAccess = Advapi32.KEY_READ;
      }

      if (!PreXP)
      {
        if (registry64)
        {
          dwAccess = dwAccess | Advapi32.KEY_WOW64_64KEY;
        }
        else
        {
          dwAccess = dwAccess | Advapi32.KEY_WOW64_32KEY;
        }
      }


      String NetVer = System.Environment.Version.Major.ToString() + "." + System.Environment.Version.Minor.ToString();         
      // Options and security attributes are passed as 0 and null.
      Int32 result = Advapi32.RegCreateKeyEx(hRegHandle, name, 0, null, 0, dwAccess, null, out subHnd, out dwDisposition);


      if (result == Winerror.ERROR_SUCCESS)
      {

        // Success without a usable handle is reported as Zero, the same as a failure.
        if (subHnd == IntPtr.Zero || subHnd == _RegUtils_InvalidPtr)
        {
          ret = IntPtr.Zero;
          return ret;
        }

        ret = subHnd;
        return ret;
       
      }

      Microsoft.Win32.RegistryKey ndRKey = null;
      System.Reflection.MethodInfo Win32Err;

      // Win32Error is static on CLR 1.x and an instance method from 2.0, so later versions need a
      // key to call it on: the wrapped hive on 2.0 to 3.5 or the base key on 4.0, with
      // Registry.LocalMachine if either is null.
      switch ( NetVer ) {

      case "1.0":
      case "1.1":

        ndRKey = null;
        Win32Err = RegKeyHnd.GetMethod("Win32Error", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        break;

      case "2.0":
      case "3.0":
      case "3.5":

        ndRKey = OpenRegKey_IntPtr2RegistryKey(hRegHandle, true);
        if (ndRKey == null) ndRKey = Microsoft.Win32.Registry.LocalMachine;
        Win32Err = RegKeyHnd.GetMethod("Win32Error", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        break;

      case "4.0":

        ndRKey = OpenRegKey_OpenBaseKey(hKey, registry64, PreXP);
        if (ndRKey == null) ndRKey = Microsoft.Win32.Registry.LocalMachine;
        Win32Err = RegKeyHnd.GetMethod("Win32Error", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        break;

      default:
        throw new NotImplementedException("CLR v" + NetVer + " is not supported.");    
      }

      if (Win32Err == null) throw new Exception("Failed to get Win32Error Method.");
      try
      {
        // Any exception Win32Error raises propagates to the caller, since there is only a finally
        // here.
        Object test = Win32Err.Invoke(ndRKey, new object[] { result, name });
      }
      finally
      {
        if (ndRKey != null) ndRKey = null;
      }

      // Reached only when Win32Error returns without throwing.
      return IntPtr.Zero;
    }

    #endregion

  }
}
