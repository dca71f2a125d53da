using System;
using System.Runtime.InteropServices;
using System.Management;
namespace CS_Utility_Lib.Win32
{
	/// <summary>
	/// Provides information about the Current Operating System.
	/// </summary>
	public class OSVersion
	{		
		//local flag for determining whether or not
		//the sytem is a Domain Controller
		bool IsDomainCont = false;
		string _OSBuildInfo = String.Empty;
		OSSKU _sku = OSSKU.Undefined;
		/// <summary>
		/// This is also the value reported when GetVersionEx fails or WMI has no OSArchitecture.
		/// </summary>
		string _OSArch = "32-bit";
		//Terminal Services type for this system.
		Terminal_Server_Type _termserv =Terminal_Server_Type.None;
		/// <summary>
		/// Current OS
		/// </summary>
		OS_Type OS = OS_Type.Unknown;
		
		#region Additional Skus defines
		/// <summary>
		/// These are GetSystemMetrics indices. A nonzero result means the machine runs that
		/// edition.
		/// </summary>
		const short SM_TABLETPC = 86;
		const short SM_MEDIACENTER = 87;
		const short SM_STARTER = 88;
		const short SM_SERVERR2 = 89;
		#endregion
		#region Version flags
		/// <summary>
		/// The OS is a workstation
		/// </summary>
		const short VER_NT_WORKSTATION			= 1;
		/// <summary>
		///  The OS is a domain controller.
		/// </summary>
		const short VER_NT_DOMAIN_CONTROLLER	= 2;
		/// <summary>
		/// The OS is a server, but not a domain controller. 
		/// </summary>
		const short VER_NT_SERVER				= 3;
		/// <summary>
		/// The server is set up for Windows NT Server client-server functionality. 
		/// </summary>
		const int VER_SERVER_NT			= 80000000;
		/// <summary>
		/// The Server is set up for Windows NT workstation client-server funcitonality.
		/// </summary>
		const int VER_WORKSTATION_NT	= 40000000;
		
		/// <summary>
		/// Microsoft Small Business Server is installed.
		/// </summary>
		const short VER_SUITE_SMALLBUSINESS = 0x00000001;
		/// <summary>
		/// Windows Server 2003, Enterprise Edition, or Windows 2000 Advanced Server is installed. 
		/// For information about future compatibility, see the following Remarks section. 
		/// </summary>
		const short VER_SUITE_ENTERPRISE = 0x00000002;
		/// <summary>
		/// Microsoft BackOffice components are installed. 
		/// </summary>
		const short VER_SUITE_BACKOFFICE = 0x00000004;
		/// <summary>
		///  Windows Server 2003, Web Edition is installed. 
		/// </summary>
		const short VER_SUITE_COMMUNICATIONS = 0x00000008;
		/// <summary>
		/// Terminal Services is installed. 
		/// </summary>
		const short VER_SUITE_TERMINAL = 0x00000010;
		/// <summary>
		/// Microsoft Small Business Server is installed with the restrictive client license in force. 
		/// </summary>
		const short VER_SUITE_SMALLBUSINESS_RESTRICTED =  0x00000020;
		/// <summary>
		/// Windows XP Embedded is installed. 
		/// </summary>
		const short VER_SUITE_EMBEDDEDNT =  0x00000040;
		/// <summary>
		/// Windows Server 2003, Datacenter Edition or Windows 2000 Datacenter Server is installed. 
		/// </summary>
		const short VER_SUITE_DATACENTER		= 0x00000080;
		/// <summary>
		/// Terminal Services is installed, but only one interactive session is supported. 
		/// </summary>
		const short VER_SUITE_SINGLEUSERTS		= 0x00000100; 
		/// <summary>
		/// Windows XP Home Edition is installed.
		/// </summary>
		const short VER_SUITE_PERSONAL			= 0x00000200; 
		/// <summary>
		/// Windows Server 2003, Web Edition is installed.
		/// </summary>
		const short VER_SUITE_BLADE				= 0x00000400; 
		const int OSVEX_LENGTH	= 156;
		#endregion
		private OSVERSIONINFOEX osv;
		/// <summary>
		/// OS Version
		/// </summary>
		/// <param name="lpVersionInformation">lpVersionInformation</param>
		/// <returns></returns>
		[DllImport("kernel32.dll")]
		private static extern int GetVersionEx(ref OSVERSIONINFOEX  lpVersionInformation);
		/// <summary>
		/// Returns the size of various windows objects based on the index.  
		/// Used here to get additional skus
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		[DllImport("user32.dll")]
		private static extern int GetSystemMetrics(int nIndex);
		/// <summary>
		/// Terminal Server install status
		/// </summary>
		public enum Terminal_Server_Type:int
		{
			/// <summary>
			/// Terminal Services not installed.
			/// </summary>
			[StringValue("Terminal Services Not Installed.")]
			None=0,
			/// <summary>
			/// Terminal Services Installed, Single User, Admin Mode (Term Serv named pipe)
			/// </summary>
			[StringValue("Terminal Services Installed, Single User Administration Mode.")]
			Single_User_Administration=1,	
			/// <summary>
			/// Terminal Services installed, Multi-User, App mode. (Term Server Named pipe)
			/// </summary>
			[StringValue("Terminal Services Installed, Multi User Application Mode.")]
			Multi_User_Application=2,
			/// <summary>
			/// A terminal server (application mode): the same value as Multi_User_Application.
			/// </summary>
			[StringValue("Terminal Services Installed, Multi User Application Mode.")]
			Present=Multi_User_Application
		}
		//OSSKU from wmi. (Get-WmiObject -Class Win32_OperatingSystem).OperatingSystemSKU
		public enum OSSKU : uint
		{
			/// <summary>
			/// GetOSSKU casts the WMI number straight to this enum, so each value must equal its
			/// OperatingSystemSKU number. Numbers with no member here are turned into Undefined.
			/// </summary>
			[StringValue("Undefined")]
			Undefined=0x00,
			[StringValue("Ultimate Edition")]
			Ultimate=0x01,
			[StringValue("Home Basic Edition")]
			HomeBasic=0x02,
			[StringValue("Home Premium Edition")]
			HomePremium=0x03,
			[StringValue("Enterprise Edition")]
			Enterprise=0x04,
			[StringValue("Home Basic N Edition")]
			HomeBasicN=0x05,
			[StringValue("Business Edition")]
			Business=0x06,
			[StringValue("Standard Server Edition")]
			ServerStandard=0x07,
			[StringValue("Datacenter Server Edition")]
			ServerDatacenter=0x08,
			[StringValue("Small Business Server Edition")]
			ServerSmallBusiness=0x09,
			[StringValue("Enterprise Server Edition")]
			ServerEnterprise=0x0A,
			[StringValue("Starter Edition")]
			Starter=0x0B,
			[StringValue("Datacenter Server Core Edition")]
			ServerDatacenterCore=0x0C,
			[StringValue("Standard Server Core Edition")]
			ServerStandardCore=0x0D,
			[StringValue("Enterprise Server Core Edition")]
			ServerEnterpriseCore=0x0E,
			[StringValue("Enterprise Server Edition for Itanium-Based Systems")]
			ServerEnterpriseItanium=0x0F,
			[StringValue("Business N Edition")]
			BusinessN=0x10,
			[StringValue("Web Server Edition")]
			ServerWeb=0x11,
			[StringValue("Cluster Server Edition")]
			ServerCluster=0x12,
			[StringValue("Home Server Edition")]
			ServerHome=0x13,
			[StringValue("Storage Express Server Edition")]
			ServerStorageExpress=0x14,
			[StringValue("Storage Standard Server Edition")]
			ServerStorageStandard=0x15,
			[StringValue("Storage Workgroup Server Edition")]
			ServerStorageWorkgroup=0x16,
			[StringValue("Storage Enterprise Server Edition")]
			ServerStorageEnterprise=0x17,
			[StringValue("Server For Small Business Edition")]
			ServerForSmallBusiness=0x18,
			[StringValue("Small Business Server Premium Edition")]
			ServerSmallBusinessPremium=0x19,
		}

		//OSVERSIONINFOEX
		//http://www.pinvoke.net/default.aspx/Structures/OSVERSIONINFOEX.html
		//http://msdn.microsoft.com/en-us/library/ms724833(VS.85).aspx
		/// <summary>
		/// OSVERSIONINFOEX
		/// http://www.pinvoke.net/default.aspx/Structures/OSVERSIONINFOEX.html
		/// http://msdn.microsoft.com/en-us/library/ms724833(VS.85).aspx
		/// </summary>
		public struct OSVERSIONINFOEX 
		{
			/// <summary>
			/// The field order and types must match the native structure, because it is marshaled
			/// field by field. Reordering or resizing any field breaks the 156-byte layout that
			/// GetVersionEx fills.
			/// </summary>
			public int OSVSize;
			public int dwVerMajor;
			public int dwVerMinor;
			public int dwBuildNumber;
			public int PlatformID;
			/// <summary>
			/// Required to specify 128 chars for this string.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
			public string szCSDVersion; 
			public short wServicePackMajor;
			public short wServicePackMinor;
			public short wSuiteMask;
			public byte wProductType;
			public byte wReserved;
		}
		/// <summary>
		/// Defines operating system types that this class knows about.
		/// </summary>
		public enum OS_Type : int
		{
			/// <summary>
			/// Unknown OS
			/// </summary>
			[StringValue("Unrecognized OS Version")]Unknown=0,
			/// <summary>
			/// Windows NT 4
			/// </summary>
			[StringValue("NT4")]
			NT4 = 1,
			/// <summary>
			/// Windows NT 5.0  Producte Type WorkStation
			/// </summary>
			[StringValue("Windows 2000 Professional")]
			Win2kPro = 2,
			/// <summary>
			/// Windows NT 5.0 Product Type Server
			/// </summary>
			[StringValue("Windows 2000 Server")]
			Win2kServer = 3,
			/// <summary>
			/// Windows NT 5.0 Advanced Server
			/// </summary>
			[StringValue("Windows 2000 Advanced Server")]
			Win2kAdvServer = 4,
			/// <summary>
			/// Windows XP Home Edition
			/// </summary>
			[StringValue("Windows XP Home Edition")]
			WinXPHome = 5,
			/// <summary>
			/// Windows XP Professional
			/// </summary>
			[StringValue("Windows XP Pro Edition")]
			WinXPPro = 6,
			/// <summary>
			/// Windows XP Media Center Edition
			/// </summary>
			[StringValue("Windows XP Media Center Edition")]
			WinXPMCE = 7,
			/// <summary>
			/// Windows XP Tablet Edition
			/// </summary>
			[StringValue("Windows XP Tablet PC Edition")]
			WinXPTablet = 8,
			/// <summary>
			/// Windows XP Embedded
			/// </summary>
			[StringValue("Windows XP Embedded")]
			WinXPEmbed = 9,
			/// <summary>
			/// Windows XP Starter Edition
			/// </summary>
			[StringValue("Windows XP Starter")]
			WinXPStarter = 10,
			/// <summary>
			/// Windows Server 2003
			/// </summary>
			[StringValue("Windows 2003 Server")]
			Win2k3Server = 11,
			/// <summary>
			/// Windows Server 2003 Enterprise
			/// </summary>
			[StringValue("Windows 2003 Server Enterprise Edition")]
			Win2k3ServerEnterprise = 12,
			/// <summary>
			/// Windows Server 2003 Web Edition
			/// </summary>
			[StringValue("Windows 2003 Server Web Server Edition")]
			Win2k3ServerWeb = 13,
			/// <summary>
			/// Windows Server 2003 R2
			/// </summary>
			[StringValue("Windows 2003 Server R2")]
			Win2k3ServerR2 = 14,
			/// <summary>
			/// Windows Server 2003 R2 Enterprise
			/// </summary>
			[StringValue("Windows 2003 Server R2 Enterprise Edition")]
			Win2k3ServerR2Enterprise = 15,
			/// <summary>
			/// Windows Server 2003 R2 Web
			/// </summary>
			[StringValue("Windows 2003 Server R2 Web Server Edition")]
			Win2k3ServerR2Web = 16,
			/// <summary>
			/// Windows Vista Home Basic
			/// </summary>
			[StringValue("Windows Vista Home Basic")]
			VistaHomeBasic = 17,
			/// <summary>
			/// Windows Vista Home Premium 
			/// </summary>
			[StringValue("Windows Vista Home Premium")]
			VistaHomePrem = 18,
			/// <summary>
			/// Windows Vista Professional/Enterprise
			/// </summary>
			[StringValue("Windows Vista Business/Enterprise")]
			VistaBusiness = 19,
			/// <summary>
			/// Windows Vista Ultimate Edition
			/// </summary>
			[StringValue("Windows Vista Ultimate")]
			VistaUltimate = 20,
			/// <summary>
			/// Windows Vista Starter
			/// </summary>
			[StringValue("Windows Vista Starter")]
			VistaStarter = 21,
			/// <summary>
			/// Windows Server 2008
			/// </summary>
			[StringValue("Windows Server 2008")]
			Win2k8Server=22,
			/// <summary>
			/// Windows Server 2008 Enterprise
			/// </summary>
			[StringValue("Windows Server 2008 Enterprise Edition")]
			Win2k8ServerEnterprise=23,
			/// <summary>
			/// Windows Server 2008 Web
			/// </summary>
			[StringValue("Windows Server 2008 Web Server Edition")]
			Win2k8ServerWeb=24,
			/// <summary>
			/// Windows 7 Home Basic
			/// </summary>
			[StringValue("Windows 7 Home Basic")]
			Win7HomeBasic=25,
			/// <summary>
			/// Windows 7 Home Premium 
			/// </summary>
			[StringValue("Windows 7 Home Premium")]
			Win7HomePrem=26,
			/// <summary>
			/// Windows 7 Professional/Enterprise
			/// </summary>
			[StringValue("Windows 7 Business/Enterprise")]
			Win7Business=27,
			/// <summary>
			/// Windows 7 Ultimate Edition
			/// </summary>
			[StringValue("Windows 7 Ultimate")]
			Win7Ultimate=28,
			/// <summary>
			/// Windows 7 Starter
			/// </summary>
			[StringValue("Windows 7 Starter")]
			Win7Starter=29,
			/// <summary>
			/// Windows Server 2008 R2
			/// </summary>
			[StringValue("Windows Server 2008 R2")]
			Win2k8r2Server=30,
			/// <summary>
			/// Windows Server 2008 R2 Enterprise
			/// </summary>
			[StringValue("Windows Server 2008 R2 Enterprise Edition")]
			Win2k8r2ServerEnterprise=31,
			/// <summary>
			/// Windows Server 2008 R2 Web
			/// </summary>
			[StringValue("Windows Server 2008 R2 Web Server Edition")]
			Win2k8r2ServerWeb=32
		}
		#region Properties
		/// <summary>
		/// OSProductType indicates the OSSKU/Edition installed
		/// </summary>
		public OSSKU OSProductType
		{
			get { return _sku; }
		}
		/// <summary>
		/// Gets the OS Achitecture, 32-bit or 64-bit.
		/// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/sysinfo/base/getnativesysteminfo.asp
		/// </summary>
		public string OSArchitecture
		{
			get { return this._OSArch;}
		}
		/// <summary>
		/// Specifies whether the system is a Domain Controller.
		/// </summary>
		public bool Is_Domain_Controller
		{
			get{ return this.IsDomainCont;}
		}
		/// <summary>
		/// Returns the Terminal Server status of the system.
		/// </summary>
		public Terminal_Server_Type Terminal_Server
		{
			get{ return this._termserv;}
		}
		/// <summary>
		/// Returns the OS
		/// </summary>
		public OS_Type OS_Version
		{
			get{ return this.OS;}
		}
		/// <summary>
		/// String contianing the CSD version, the Build number and the OS version as a string.
		/// </summary>
		public string OSBuildInfo
		{
			get{ return this._OSBuildInfo;}
		}
		#endregion
		/// <summary>
		/// Default Constructor, gets all version information passed out The OSVERSIONINFOEX structure in the member osv
		/// </summary>
		public OSVersion()
		{
			// The SKU is read through WMI before GetVersionEx is called, because the version 6.0
			// and 6.1 branches below switch on _sku. If GetVersionEx fails, _sku is still set.
			_sku = this.GetOSSKU();
			osv = new OSVERSIONINFOEX();
			// GetVersionEx reads OSVSize to know which structure it was given, so it must hold the
			// marshaled size before the call. With the default Ansi marshaling that is 5 ints (20)
			// + 128 chars (128) + 3 shorts (6) + 2 bytes (2) = 156, the same as OSVEX_LENGTH.
			osv.OSVSize=Marshal.SizeOf(osv);//save the size of this object.
			//call the native code method.
			if(GetVersionEx(ref osv)==1)
			{
				// This is reached only when GetVersionEx returned exactly 1. Otherwise every field
				// keeps its initial value: Unknown, empty build info, "32-bit", no terminal
				// services, not a domain controller.
				switch(osv.dwVerMajor)
				{
					case 4:
						OS = OS_Type.NT4;
						break;	
					case 5:
						switch(osv.dwVerMinor)
						{
							case 0:
								if(osv.wProductType==(byte)VER_NT_WORKSTATION)
									OS = OS_Type.Win2kPro;
								else
								{
									OS = OS_Type.Win2kServer;
									if((osv.wSuiteMask & VER_SUITE_ENTERPRISE)==VER_SUITE_ENTERPRISE)
										OS = OS_Type.Win2kAdvServer;
								}
								break;
							case 1:
								// The checks for version 5.1 run in order and each match
								// overwrites the one before. Starter beats Embedded, Embedded
								// beats Tablet, Tablet beats Media Center, and all of them beat
								// Home and Pro.
								if((osv.wSuiteMask & VER_SUITE_PERSONAL) == VER_SUITE_PERSONAL)
									OS = OS_Type.WinXPHome;
								else
									OS = OS_Type.WinXPPro;
								//xp ver 5.1 includes code to check additional SKUs
								if(GetSystemMetrics(SM_MEDIACENTER)!=0)
									OS =OS_Type.WinXPMCE;
								if(GetSystemMetrics(SM_TABLETPC)!=0)
									OS=OS_Type.WinXPTablet;
								if((osv.wSuiteMask & VER_SUITE_EMBEDDEDNT)==VER_SUITE_EMBEDDEDNT)
									OS = OS_Type.WinXPEmbed;
								if(GetSystemMetrics(SM_STARTER)!=0)
									OS =OS_Type.WinXPStarter;	
								break;
							case 2://win2003
								OS=OS_Type.Win2k3Server;
								// 89 is the same index as SM_SERVERR2. A nonzero result moves the
								// base type to its R2 form before the suite bits are applied.
								if(GetSystemMetrics(89)!=0)
									OS=OS_Type.Win2k3ServerR2;
								// Enterprise and Blade only refine the plain or R2 server value.
								// If both bits are set, the Enterprise check runs first and
								// changes OS, so the Blade check no longer matches and Enterprise
								// wins.
								if((osv.wSuiteMask & VER_SUITE_ENTERPRISE) == VER_SUITE_ENTERPRISE)
								{
									if(OS==OS_Type.Win2k3Server)
										OS=OS_Type.Win2k3ServerEnterprise;
									else if(OS==OS_Type.Win2k3ServerR2)
										OS=OS_Type.Win2k3ServerR2Enterprise;
								}
								if((osv.wSuiteMask & VER_SUITE_BLADE) == VER_SUITE_BLADE)
								{
									if(OS==OS_Type.Win2k3Server)
										OS=OS_Type.Win2k3ServerWeb;
									else if(OS==OS_Type.Win2k3ServerR2)
										OS=OS_Type.Win2k3ServerR2Web;
								}
								break;
							default:
								OS = OS_Type.Unknown;
								break;
						}
						break;
					//New for Vista
					case 6:
						switch(osv.dwVerMinor)
						{
							case 0://Vista
								// This is an exact comparison, so both domain controllers (2) and
								// servers (3) take the server branch below.
								if(osv.wProductType==(byte)VER_NT_WORKSTATION)
								{
									//This is tricky, I have MS DPS and they don't define SKUs for other versions
									//of the operating system.
									switch(this._sku)
									{
											//Vista SKUS:
											//Vista Home Basic: 2, N: 5
											//Vista Business/Enterprise: 16, Bus N: 6, Enterprise: 4
											//Vista Home Premium: 3
											//Vista Ultimate: 1
											//Vista Starter: 11
										case OSSKU.HomeBasic:
										case OSSKU.HomeBasicN:
											OS = OS_Type.VistaHomeBasic;
											break;
										case OSSKU.Enterprise:
										case OSSKU.Business:
										case OSSKU.BusinessN:
											OS = OS_Type.VistaBusiness;
											break;
										case OSSKU.HomePremium:
											OS = OS_Type.VistaHomePrem;
											break;
										case OSSKU.Ultimate:
											OS = OS_Type.VistaUltimate;
											break;
										case OSSKU.Starter:
											OS = OS_Type.VistaStarter;
											break;
										// Any other SKU, including Undefined from a missing or
										// unlisted WMI value, leaves a workstation as Unknown.
										default:
											OS = OS_Type.Unknown;
											break;
									}
								}
								else
								{
									//Windows Server 2008 SKUS:
									//Server Enterpoirse, 10, 14, 15
									//Server Standard, 7, 12, 13
									//Server Web 19, 17
									//Server Storage  Enterprse 23, Express 20, Standard 21, Workgroup 22
									//Server Small Business 9, 24
									//Not sure about datacenter, not avialable for eval and no clarity in msdn.
									switch(this._sku)
									{
										case OSSKU.ServerEnterprise:
											OS=OS_Type.Win2k8ServerEnterprise;
											break;
										case OSSKU.ServerWeb:
											OS=OS_Type.Win2k8ServerWeb;
											break;
										// Every server SKU other than Enterprise and Web, such as
										// Standard, Datacenter or Storage, reports as plain
										// Windows Server 2008.
										default:
											OS =OS_Type.Win2k8Server;
											break;
									}
									
								}
								break;
								//Windows 7 Version..
							case 1:
								if(osv.wProductType==(byte)VER_NT_WORKSTATION)
								{
									switch(this._sku)
									{
											//Win 7 SKUS:
											//Vista Home Basic: 2, N: 5
											//Vista Business/Enterprise: 16, Bus N: 6, Enterprise: 4
											//Vista Home Premium: 3
											//Vista Ultimate: 1
											//Vista Starter: 11
										case OSSKU.HomeBasic:
										case OSSKU.HomeBasicN:
											OS = OS_Type.Win7HomeBasic;
											break;
										case OSSKU.Enterprise:
										case OSSKU.Business:
										case OSSKU.BusinessN:
											OS = OS_Type.Win7Business;
											break;
										case OSSKU.HomePremium:
											OS = OS_Type.Win7HomePrem;
											break;
										case OSSKU.Ultimate:
											OS = OS_Type.Win7Ultimate;
											break;
										case OSSKU.Starter:
											OS = OS_Type.Win7Starter;
											break;
										// Any other SKU, including Undefined, leaves a workstation
										// as Unknown.
										default:
											OS = OS_Type.Unknown;
											break;
									}
								}
								else
								{
									switch(this._sku)
									{
										case OSSKU.ServerEnterprise:
											OS=OS_Type.Win2k8r2ServerEnterprise;
											break;
										case OSSKU.ServerWeb:
											OS=OS_Type.Win2k8r2ServerWeb;
											break;
										// Every server SKU other than Enterprise and Web reports
										// as plain Windows Server 2008 R2.
										default:
											OS =OS_Type.Win2k8r2Server;
											break;
									}
								}
								break;
							default:
								OS = OS_Type.Unknown;
								break;
						}
						break;
					default:
						OS = OS_Type.Unknown;
						break;
				}
				// NUL padding from the fixed 128-char buffer becomes spaces and is then trimmed.
				// For "Service Pack 2" and build 1234 the result is " (Service Pack 2) (Build:
				// 1234)", with a leading space. An empty CSD string gives " () (Build: 1234)".
				this._OSBuildInfo = " ("+osv.szCSDVersion.Replace('\0',' ').Trim()+") (Build: " + osv.dwBuildNumber+")";
				//look to see if terminal services is enabled.
				if( (osv.wSuiteMask & VER_SUITE_TERMINAL) == VER_SUITE_TERMINAL)
				{
                    // The single-user bit is only looked at when the terminal bit is set. Without
                    // the terminal bit, _termserv is None whatever the single-user bit says.
                    if ((osv.wSuiteMask & VER_SUITE_SINGLEUSERTS) == VER_SUITE_SINGLEUSERTS)
                    {
                        _termserv = Terminal_Server_Type.Single_User_Administration;
                    }
                    else
                    {
                        _termserv = Terminal_Server_Type.Multi_User_Application;
                    }
				}
				else
				{
					_termserv=Terminal_Server_Type.None;
				}
				//if ProductType is NT_DomainController
				//than this is a Domain Controller
				if( osv.wProductType == VER_NT_DOMAIN_CONTROLLER)
				{
					// The flag is set only for product type 2. Servers and workstations keep the
					// false default.
					this.IsDomainCont=true;
				}
				// Architecture is queried only after a successful GetVersionEx. Otherwise it stays
				// at the "32-bit" initial value.
				_OSArch = this.GetOSArchitecture();
			}//No else, ignore return, unless debugging, class definition and code must match.
		}
        /// <summary>
        /// Returns the first non-null OSArchitecture text from any Win32_OperatingSystem instance,
        /// exactly as WMI gives it. When no instance has the property or its value is null, it
        /// falls back to "32-bit".
        /// </summary>
        private string GetOSArchitecture()
        {
            //check the os architecture
            ManagementScope MgmtScope = new ManagementScope();
            //set and get values where OSArchitecture != null
            ObjectQuery WQL = new ObjectQuery("SELECT * FROM Win32_OperatingSystem" );
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(MgmtScope, WQL);
            ManagementObjectCollection objCol = objSearcher.Get();
            foreach (ManagementObject obj in objCol)
            {
                foreach (PropertyData Property in obj.Properties)
                {
                    if (Property.Name == "OSArchitecture" && Property.Value != null)
                    {
                        return Property.Value.ToString();  
                    }
                }
            }
            //at this point nothing is recognized, assume 32-bit.
            return "32-bit";
        }
		/// <summary>
		/// Determines the OSSKU
		/// </summary>
		/// <returns></returns>
		private OSSKU GetOSSKU()
		{		
			// 0 is OSSKU.Undefined, which is the result when no instance has a non-null
			// OperatingSystemSKU.
			uint sku= 0;		
			ManagementScope MgmtScope = new ManagementScope();
			ObjectQuery WQL = new ObjectQuery("SELECT * FROM Win32_OperatingSystem" );
			ManagementObjectSearcher objSearcher = new ManagementObjectSearcher( MgmtScope, WQL );
			ManagementObjectCollection objCol = objSearcher.Get();
			foreach( ManagementObject obj in objCol )
			{		
				foreach( PropertyData Property in obj.Properties )
				{
					if(Property.Name=="OperatingSystemSKU" && Property.Value != null)
					{
						// Convert.ToUInt32 throws on text that is not a number or does not fit in
						// a uint. Nothing here catches that, so it escapes from the constructor.
						// The break leaves only the property loop, so with several instances the
						// last value read wins.
						sku=Convert.ToUInt32(Property.Value.ToString());
						break;
					}
				}
			}
			// sku is a uint, matching the enum's underlying type, so IsDefined can compare it. Any
			// number above 0x19 or otherwise unlisted becomes Undefined instead of an unnamed enum
			// value.
			if(!Enum.IsDefined(typeof(OSSKU),sku))
			{
				sku=0;
			}
			return (OSSKU)sku;
		}
	}
}
