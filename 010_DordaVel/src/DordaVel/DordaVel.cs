/*
 * Hooks DormeRo's startup, shutdown and session events and offers restart, license validation and
 * license acquisition on top of them. The constructor subscribes the handlers. The startup handler
 * must run before anything that reads Settings or needs the main window handle, because it creates
 * the settings, helper objects and handle. The session handlers track whether a user is present,
 * and session end also clears Flash Player data when enabled and performs a restart that was
 * queued earlier. Restarts are window messages posted to the process's main window rather than
 * direct calls.
 */
using System;

using System.IO;

using KwIfc;
using DormeRo.Licensing;

using Microsoft.Win32.WinAPI;

using DormeroAPI = Dormero;

namespace DordaVel
{


	/// <summary>
	/// Centralizes common DormeRo functions and manages initialization
	/// and shutdown of DormeRo sub-components
	/// </summary>
	public class DordaVel
	{
		#region Private Variables

		private IVoIPProvider VoIP = null;
		private CCParseToForm CCParse = null;
		private DriversLicenseParseToForm DLParse = null;

		private SettingsCollection _settings = null;
		private TimeLimitedSession _TLSession = null;

		// these members are needed to not get garbage collected...
		private DormeroAPI.OnStartupDelegate startdelegate = null;
		private DormeroAPI.OnShutdownDelegate shutdowndelegate = null;
		private DormeroAPI.OnStartSessionDelegate startsessiondelegate = null;
		private DormeroAPI.OnEndSessionDelegate endsessiondelegate = null;

		/// <summary>
		/// True between a start-session and an end-session event; only those two handlers write it.
		/// </summary>
		private bool _userpresent = false;

		/// <summary>
		/// Zero until the startup handler runs; both restart methods return false while it is zero.
		/// </summary>
		private IntPtr _kwmainwindow = IntPtr.Zero;
		/// <summary>
		/// Zero means RegisterWindowMessage failed, and the matching restart method then refuses to
		/// post.
		/// </summary>
		private uint _dormerorestartmessage = 0;
		private uint _dormerohardrestartmessage = 0;
		/// <summary>
		/// Counter behind SessionEndRestart: each true set adds one, each false set subtracts one,
		/// and a restart is pending while it is above zero. Example: true, true, false leaves 1, so
		/// a restart is still pending; the end-session handler resets it to 0 only after a
		/// successful post.
		/// </summary>
		private int _sessionendrestart = 0;

		/// <summary>
		/// Holds the reason for the last failed validation; GetLastLicenseValidateError hands it
		/// out once and clears it.
		/// </summary>
		private string _LastLicenseValidateError = null;
		#endregion
		#region Public Properties

		internal string AssemblyPath
		{
			get
			{
				// Location of the assembly containing this class, which need not be the process's
				// executable.
				return System.Reflection.Assembly.GetExecutingAssembly().Location;
			}
		}

		internal SettingsCollection Settings
		{
			get { return _settings; }
			private set { _settings = value; }
		}

		public bool UserPresent
		{
			get { return _userpresent; }
			// The setter only notifies DormeRo. _userpresent changes only in the session start and
			// end handlers, so a read right after a set can still return the old value.
			set
			{
				DormeroAPI.Callbacks.UserPresent(value);
			}
		}

		internal bool SessionEndRestart
		{
			get
			{
				return _sessionendrestart > 0;
			}
			set
			{
				if (value)
					++_sessionendrestart;
				else
					--_sessionendrestart;
			}
		}

		#endregion
		#region Public Exposed Functions

		public TimeLimitedSession TLSession()
		{
			return _TLSession;
		}

		public IVoIPProvider VoIPProvider()
		{
			return VoIP;
		}

		#endregion
		#region Constructor, Destructor, and Event Handling

		public DordaVel()
		{
			_LastLicenseValidateError = null;
			_userpresent = false;
			_sessionendrestart = 0;

			_kwmainwindow = IntPtr.Zero;
			// RegisterWindowMessage returns the same ID for the same string in every process, so
			// the main window can recognize these messages without sharing constants.
			_dormerorestartmessage = User32.RegisterWindowMessage("DormeroRestart", false);
			_dormerohardrestartmessage = User32.RegisterWindowMessage("DormeroTryProcessRestart", false);

			// set up delegate handlers
			startdelegate = new DormeroAPI.OnStartupDelegate(Events_OnStartupEvent);
			shutdowndelegate = new DormeroAPI.OnShutdownDelegate(Events_OnShutdownEvent);
			startsessiondelegate = new DormeroAPI.OnStartSessionDelegate(Events_OnStartSessionEvent);
			endsessiondelegate = new DormeroAPI.OnEndSessionDelegate(Events_OnEndSessionEvent);

			DormeroAPI.Events.OnStartupEvent += startdelegate;
			DormeroAPI.Events.OnShutdownEvent += shutdowndelegate ;
			DormeroAPI.Events.OnStartSessionEvent += startsessiondelegate;
			DormeroAPI.Events.OnEndSessionEvent += endsessiondelegate;

			// set privates to null since they are initialized in the startup event
			_settings = null;
			_TLSession = null;
			VoIP = null;
			CCParse = null;
			DLParse = null;
		}

		~DordaVel()
		{
			// release delegates and references
			startdelegate = null;
			shutdowndelegate = null;
			startsessiondelegate = null;
			endsessiondelegate = null;

			_settings = null;
			VoIP = null;
			CCParse = null;
			DLParse = null;
			_TLSession = null;
			_kwmainwindow = IntPtr.Zero;
			_dormerorestartmessage = 0;
		}

		protected void Events_OnShutdownEvent()
		{
			// Unsubscribes all four handlers so DormeRo no longer calls into this instance after
			// shutdown.
			DormeroAPI.Events.OnStartupEvent -= startdelegate;
			DormeroAPI.Events.OnShutdownEvent -= shutdowndelegate;
			DormeroAPI.Events.OnStartSessionEvent -= startsessiondelegate;
			DormeroAPI.Events.OnEndSessionEvent -= endsessiondelegate;
		}

		protected void Events_OnStartupEvent()
		{
			// Init runs before LoadSettings. Everything in this class that reads Settings depends
			// on this handler having already run.
			Settings = new SettingsCollection();
			Settings.Init();
			Settings.LoadSettings();

			// determine the configured VoIP provider
			Setting setting = null;
			int providerType = 0;

			setting = Settings["VoIP", "Provider Type"];
			if (setting != null)
				providerType = Convert.ToInt32(setting.CurrentValue);

			// A stored number that is not a VoIPProviders member falls back to 0 before the
			// switch.
			if (!Enum.IsDefined(typeof(VoIPProviders), providerType))
				providerType = 0;

			switch ((VoIPProviders)providerType)
			{
				case VoIPProviders.None:
				case VoIPProviders.SIP:
					VoIP = null;
					break;
			}

			// setup parser objects
			CCParse = new CCParseToForm(this);
			DLParse = new DriversLicenseParseToForm(this);

			// setup time limited session object
			_TLSession = new TimeLimitedSession(this);

			// store main window handle for restarting
			_kwmainwindow = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
		}

		private void Events_OnEndSessionEvent()
		{
			_userpresent = false;

			//set the cookies of flash to nothing.
			ClearFlashCookies();

			// perform a restart on session end if requested
			if (SessionEndRestart && PerformDormeRoRestart())
				_sessionendrestart = 0;
		}

		private void Events_OnStartSessionEvent()
		{
			_userpresent = true;
		}
		#endregion
		#region Assembly Functions

		public void MessageBox(string hpStringMsg)
		{
			DormeroAPI.Callbacks.MessageBox(hpStringMsg);
		}

		/// <summary>
		/// Perform a dormero restart, call as often as needed
		/// </summary>
		/// <returns>True for success</returns>
		public bool PerformDormeRoRestart()
		{
			// The message is posted, not sent, so true only means it was queued for the main
			// window, not that the restart has happened.
			if (_kwmainwindow == IntPtr.Zero)
				return false;

			if (_dormerorestartmessage == 0)
				return false;

			return User32.PostMessage(_kwmainwindow, _dormerorestartmessage, IntPtr.Zero, IntPtr.Zero, false);
		}

		/// <summary>
		/// Perform a dormero hard restart, can only be called a single
		/// time during a single instance of dormero
		/// don't call this prior to handling the OnShutdownEvent
		/// It's not safe to call this from any other thread context
		/// </summary>
		/// <returns>True for success</returns>
		[DormeroAPI.RequireACL()]
		public bool PerformDormeRoHardRestart()
		{
			if (_kwmainwindow == IntPtr.Zero)
				return false;

			if (_dormerohardrestartmessage == 0)
				return false;

			// Unlike the soft restart, which passes zero, this passes 1 as wParam along with the
			// separately registered hard-restart message.
			return User32.PostMessage(_kwmainwindow, _dormerohardrestartmessage, new IntPtr(1), IntPtr.Zero, false);
		}

		/// <summary>
		/// Validates the license code stored in the dormero registry
		/// </summary>
		/// <returns>true if the license is valid</returns>
		public bool ValidateLicenseCode()
		{
			try
			{
				// Cleared first so that an error from an earlier call cannot survive a new
				// attempt.
				_LastLicenseValidateError = null;

				if (!LicenseFunctions.IsLibVersionValid())
					throw new Exception("DormeRoLib.dll version is below the minimum required.");

				Setting setting = null;

				setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, @"SOFTWARE\DormeRo\License", "License"];
				// A null value is treated as an empty code and rejected with the exception below.
				string license = setting.CurrentValue == null ? String.Empty : Convert.ToString(setting.CurrentValue);
				if (String.IsNullOrEmpty(license))
					throw new Exception("License code is empty.");

				setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, @"SOFTWARE\DormeRo\License", "Type"];
				// Convert.ToString turns a null value into an empty string, which Enum.Parse
				// rejects. That exception is caught below and its message becomes the stored
				// error.
				KWLicenseTypes licenseType = (KWLicenseTypes)Enum.Parse(typeof(KWLicenseTypes), Convert.ToString(setting.CurrentValue));

				setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, @"SOFTWARE\DormeRo\License", "User Count"];
				// Convert.ToInt32 turns a null value into 0, so a missing user count is passed on
				// as zero.
				int userCount = Convert.ToInt32(setting.CurrentValue);

				setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, @"SOFTWARE\DormeRo\License", "Company Name"];
				string companyName = setting.CurrentValue == null ? String.Empty : Convert.ToString(setting.CurrentValue);

				setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, @"SOFTWARE\DormeRo\License", "Model"];
				ProductModels model = (ProductModels)Enum.Parse(typeof(ProductModels), Convert.ToString(setting.CurrentValue));
				// Only these three models are accepted, even if ProductModels defines other
				// members.
				if (model != ProductModels.DormeRoBasic && model != ProductModels.DormeRoRemoteMonitoring && model != ProductModels.DormeRoFull)
					throw new Exception("Invalid 'Model' specified.");

				// The library writes its failure text straight into the error field through the
				// out parameter.
				if (!LicenseFunctions.ValidateCode(model,
					licenseType,
					license,
					userCount,
					companyName,
					out _LastLicenseValidateError))
				{
					// ensure it is non-empty
					if (!String.IsNullOrEmpty(_LastLicenseValidateError))
						_LastLicenseValidateError = _LastLicenseValidateError.Trim().Replace("\0", String.Empty);

					// If nothing is left after cleanup, a generic message is used so callers never
					// get an empty reason for a false result.
					if (String.IsNullOrEmpty(_LastLicenseValidateError))
						_LastLicenseValidateError = "License validation failed for an unknown reason.";

					// the license didn't verify
					return false;
				}

				_LastLicenseValidateError = null;
				return true;
			}
			catch (Exception ex)
			{
				// Every exception ends here, including those thrown above for failed
				// preconditions, and its message becomes the retrievable error.
				_LastLicenseValidateError = ex.Message;
				return false;
			}
		}

		public string GetLastLicenseValidateError()
		{
			// Read-and-clear: a second call with no validation in between returns null.
			string error = _LastLicenseValidateError;
			_LastLicenseValidateError = null;
			return error;
		}

		private void ClearFlashCookies()
		{
			// Clearing is opt-in. It runs only when this HKLM value is an Int32 of at least 1, and
			// a missing value or any other type skips it.
			Setting setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, @"SOFTWARE\DormeRo\Screen Saver", "Clear Cache Cookies"];
			
			if (setting == null ||
				setting.CurrentValue == null ||
				!(setting.CurrentValue is Int32) ||
				((Int32)setting.CurrentValue) < 1)
				return;

			//make sure we are actually allowed to mess with the files however.
			setting = Settings["Screen Saver", "No Clear Flash Cookies"];
			// A second setting, read through the two-key indexer, vetoes clearing when it holds an
			// Int32 above zero.
			if (setting != null &&
				setting.CurrentValue != null &&
				setting.CurrentValue is Int32 &&
				((Int32)setting.CurrentValue) > 0)
				return;
			// ApplicationData resolves to the roaming profile of the account running this process.
			string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			if (String.IsNullOrEmpty(path) || !Directory.Exists(path))
				return;

			// The separator is added so that the concatenation yields "...\Macromedia\Flash
			// Player".
			if (!path.EndsWith("\\"))
				path += "\\";

			//now jump into the flash path under the app data folder
			path += "Macromedia\\Flash Player";

			TryClearDir(path);
		}
		/// <summary>
		/// Empties a directory but keeps the directory itself. Each subfolder is emptied first and
		/// then deleted recursively, and files in this directory go last. All delete failures are
		/// swallowed so that one locked item does not stop the rest.
		/// </summary>
		private void TryClearDir(string dir)
		{
			if (Directory.Exists(dir) == false)
				return;

			//call this guy again for each sub folder
			string[] subDirs = Directory.GetDirectories(dir);
			for (int i = 0; i < subDirs.Length; ++i)
			{
				TryClearDir(subDirs[i]);

				//then remove the dir itself.
				try
				{
					// If the inner pass left a locked file behind, this recursive delete throws
					// and the subfolder simply stays.
					Directory.Delete(subDirs[i], true);
				}
				catch (Exception) { }// drop the result.
			}
			string[] files = Directory.GetFiles(dir);
			for (int i = 0; i < files.Length; ++i)
			{
				try
				{
					File.Delete(files[i]);
				}
				catch (Exception) { }
			}

		}

		/// <summary>
		/// Returns false on any failure and writes the reason to the DormeRo event log.
		/// PerformRestart 1 restarts at the next session end, 2 restarts now, and any other value
		/// does not restart.
		/// </summary>
		public bool GetNewKWLicense(string TransNum, string AuthCode, int Model, int LicType, int ExpYear, int ExpMonth, int ExpDay, int PerformRestart)
		{
			try
			{
				if (!LicenseFunctions.IsLibVersionValid())
					throw new Exception("DormeRoLib.dll version is below the minimum required.");

				Setting setting = null;

				// Get Model
				if (!Enum.IsDefined(typeof(ProductModels), Model))
					throw new Exception("Invalid 'Model' specified.");
				ProductModels productModel = (ProductModels)Model;

				// Set Product Code
				ProductCodes productCode = ProductCodes.KWK;

				// Get System Code
				System.Reflection.Assembly exeA = System.Reflection.Assembly.GetEntryAssembly();
				string exeAPath = exeA.Location;
				System.Diagnostics.FileVersionInfo exeVI = System.Diagnostics.FileVersionInfo.GetVersionInfo(exeAPath);
				Version exeVersion = new Version(exeVI.FileMajorPart, exeVI.FileMinorPart, exeVI.FileBuildPart, exeVI.FilePrivatePart);
				string systemCode = string.Empty;
				// On failure the library puts its error text into systemCode, which is then thrown
				// as the message.
				if (!LicenseFunctions.GetSystemCode(exeVersion, out systemCode))
					throw new Exception(systemCode);

				// Get Expiration Date
				DateTime expirationDate = DateTime.MinValue;
				// The expiration date is optional: any part at or below zero leaves MinValue,
				// meaning none. Impossible dates such as month 2, day 30 make the constructor
				// throw, and that is reported as an invalid date.
				if (ExpYear > 0 && ExpMonth > 0 && ExpDay > 0)
				{
					try
					{
						expirationDate = new DateTime(ExpYear, ExpMonth, ExpDay, 0, 0, 0, 0);
					}
					catch (Exception)
					{
						throw new Exception("Invalid expiration date specified.");
					}
				}

				// Company Name
				string companyName = Environment.MachineName;

				// Full 16 digit KWK
				if (LicType == (int)LicenseTypes.FullKWK)
					companyName = Guid.NewGuid().ToString();

				setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "System_ID"];
				if (setting == null || setting.CurrentValue == null || setting.CurrentValue.ToString().Length < 1)
					throw new Exception("Couldn't get System ID.");
				string systemID = setting.CurrentValue.ToString();

				// Get License Type
				if (!Enum.IsDefined(typeof(LicenseTypes), LicType))
					throw new Exception("Invalid 'LicType' specified.");
				bool useSystemID = (LicType == (int)LicenseTypes.FullKWK);

				// check Time Limited lic aginst max months
				if (LicType == (int)LicenseTypes.TimeLimited)
				{
					if (expirationDate == DateTime.MinValue)
						throw new Exception("Time Limited license requires an expiration date.");

					// Check config tool setting for maximum months
					int maxMonths = 6;

					setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\ConfigTool", "Max Temp License Months"];
					if (setting != null && setting.CurrentValue != null && setting.CurrentValue.GetType() == typeof(Int32))
						maxMonths = (int)setting.CurrentValue;

					if (expirationDate.Date > DateTime.Now.Date.AddMonths(maxMonths))
						throw new Exception("Expiration date is greater than the maximum of " + DateTime.Now.Date.AddMonths(maxMonths).ToShortDateString());
				}

				// Get License Server URL
				setting = Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\ConfigTool", "ELicURL"];
				// The URL must be non-empty and a well-formed absolute URI.
				if (setting == null || setting.CurrentValue == null || setting.CurrentValue.ToString().Length < 1 || !Uri.IsWellFormedUriString(setting.CurrentValue.ToString(), UriKind.Absolute))
					throw new Exception("Couldn't get license URL.");
				string licenseServerURL = setting.CurrentValue.ToString();

				// Get License
				string licenseHead = null;
				// companyName is passed by ref, so the library may change it, and the value it
				// returns is the one stored later. licenseHead carries either the license or, on
				// failure, the error text.
				if (!LicenseFunctions.GetLicenseCode(systemCode,
					productModel,
					productCode,
					expirationDate,
					TransNum,
					AuthCode,
					ref companyName,
					systemID,
					useSystemID,
					licenseServerURL,
					null,
					out licenseHead))
					throw new Exception(licenseHead);

				// Verify
				string license = licenseHead;

				// A time-limited license that is not in Short mode is bound, and BindLicense
				// rewrites the license in place; licenseHead is reused only as a scratch out
				// value.
				if (LicType == (int)LicenseTypes.TimeLimited &&
					LicenseFunctions.CheckTimeLimitedLicMode(license) != KWLicenseTypes.Short)
					if (!LicenseFunctions.BindLicense(ref license, out licenseHead))
						throw new Exception("Error binding license.");

				// The mode check depends on the license type: single-user needs the system code,
				// while time-limited and FullKWK inspect the license text.
				KWLicenseTypes kwType;
				if (LicType == (int)LicenseTypes.SingleUser)
					kwType = LicenseFunctions.CheckSingleUserLicMode(systemCode, license);
				else if (LicType == (int)LicenseTypes.TimeLimited ||
					LicType == (int)LicenseTypes.FullKWK)
					kwType = LicenseFunctions.CheckTimeLimitedLicMode(license);
				else
					kwType = LicenseFunctions.ConvertToKWLicenseType((LicenseTypes)LicType);

				// Validated with a user count of 1, which matches the count written to the
				// registry below.
				if (!LicenseFunctions.ValidateCode(productModel, kwType, license, 1, companyName, out licenseHead))
					throw new Exception("Error validating license.");

				// Update Registry
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "Company Name"].CurrentValue = companyName;
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "License"].CurrentValue = license;
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "System_ID"].CurrentValue = systemID;
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "Transaction_Number"].CurrentValue = TransNum;
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "Type"].CurrentValue = ((int)kwType).ToString();
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "Type_cfg"].CurrentValue = LicType;
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "User Count"].CurrentValue = 1;
				Settings[SettingsCollection.RegistryHives.HKEY_LOCAL_MACHINE, "SOFTWARE\\DormeRo\\License", "Model"].CurrentValue = ((int)productModel).ToString();
				Settings.SaveChanges();

				// Restart
				switch (PerformRestart)
				{
					case 1:
						SessionEndRestart = true;
						break;
					case 2:
						PerformDormeRoRestart();
						break;
				}

				return true;
			}
			catch (Exception ex)
			{
				// Failures are only logged here. Unlike ValidateLicenseCode, this method leaves
				// the retrievable last error unchanged.
				Dormero.Callbacks.EventLog(Dormero.EventLogType.Error, "DordaVel.GetNewKWLicense Failed: " + ex.Message);
			}

			return false;
		}

		#endregion
	}
}
