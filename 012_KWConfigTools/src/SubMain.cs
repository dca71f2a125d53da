using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using CS_Utility_Lib;
using DormeRo.Licensing;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("KioskSuite.Tests")]

namespace KW_ConfigTools
{
    /// <summary>
    /// The program's start and the state every form shares: the settings table, the main window,
    /// where the settings came from and the licence values read at start.
    /// </summary>
    internal static class SubMain
    {
        #region Shared state
        internal static Settings_Table_Functions Settings = new Settings_Table_Functions();
        internal static IFormatProvider NumberFormat = CultureInfo.InvariantCulture.NumberFormat;
        internal static FormMain Main_Form;
        internal static Image SplashScreenImage;
        internal static GuiSwap GuiSwapInfo = new GuiSwap();
        internal static IEnumerable<IXmlSettingValidator> xmlSettingsValidators = GetXmlSettingValidators();

        internal static string Display_Name = "DormeRo";
        internal static string install_path = Application.StartupPath;
        internal static string HelpFilePath = Path.Combine(install_path, Display_Name + ".chm");
        internal static string reg_location = "DormeRo";
        internal static bool reg_location_given;
        internal static bool silent;

        internal static bool Dirty_Config;
        internal static bool RestartService;
        internal static bool RemoveDesignerOnSave;
        internal static bool IsXMLLoad;
        internal static bool settings_loaded;
        internal static bool IsAdmin;
        internal static bool EnableIceQube;
        internal static bool EE;

        internal static string last_xml_file = string.Empty;
        internal static string default_load = string.Empty;
        internal static string default_save = string.Empty;
        internal static int multi_mode;

        /// <summary>
        /// The configuration preference that leaves the guid out of saved XML files.
        /// </summary>
        internal static bool NoXMLGuid
        {
            get { return Convert.ToInt32(Settings["ConfigTool", "NoXMLGuid"][Settings.current_value], NumberFormat) != 0; }
        }

        // Licence state: read at start, updated by the licence dialog.
        internal static bool valid_lic;
        internal static int lic_type;
        internal static int lic_count;
        internal static string lic_comp = string.Empty;
        internal static string lic_key = string.Empty;
        internal static ProductModels lic_model;
        private static string system_code;

        /// <summary>
        /// Where the loaded settings came from, as the title bar shows it: set by every load,
        /// save and reset through titlebartext.
        /// </summary>
        internal static string ConfigLocation = string.Empty;
        internal static bool ConfigFromRegistry;
        #endregion

        #region Start
        [STAThread]
        static int Main(string[] args)
        {
            string xml_path = null;
            foreach (string arg in args)
            {
                // Switches are /name=value or -name=value; names are not case sensitive.
                string name = arg.Split('=')[0].ToLower();
                string value = arg.IndexOf('=') < 0 ? string.Empty : arg.Substring(arg.IndexOf('=') + 1).Trim('"');
                switch (name)
                {
                    case "/silent":
                    case "-silent":
                        silent = true;
                        break;
                    case "/xml":
                    case "-xml":
                        xml_path = value;
                        break;
                    case "/reg":
                    case "-reg":
                        if (value.Length > 0)
                        {
                            reg_location = value;
                            reg_location_given = true;
                        }
                        break;
                }
            }
            try
            {
                IsAdmin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                IsAdmin = false;
            }

            if (silent)
                return RunSilent(xml_path) ? 0 : 1;

            // An XML file goes to a running instance when one takes it; else this instance starts,
            // hosting the XML loader for the instances after it.
            if (!string.IsNullOrEmpty(xml_path) && HandXmlToRunningInstance(xml_path))
                return 0;
            XmlLoaderSvc loader = null;
            try
            {
                loader = new XmlLoaderSvc();
            }
            catch (Exception ex)
            {
                LogWarnFormat("The XML loader service could not be started; XML files are not taken over from other instances.\r\n\r\n{0}", ex.Message);
            }

            Application.EnableVisualStyles();
            SplashScreenImage = Image.FromStream(typeof(SubMain).Assembly.GetManifestResourceStream("KW_ConfigTools.resources.splash_screens.KWMetal.png"));
            using (FormSplash splash = new FormSplash())
                Application.Run(splash);
            if (Main_Form != null)
            {
                ReadConfigPrefs();
                Main_Form.LoadStartupSettings(xml_path);
                Application.Run(Main_Form);
            }
            if (loader != null)
                loader.Close();
            return Main_Form == null ? 1 : 0;
        }

        /// <summary>
        /// Silent mode: loads the XML file into the table and saves it to the registry location,
        /// with no window, keeping the tool's own settings of that location as the window's start
        /// does. True when the file was loaded and every setting saved.
        /// </summary>
        internal static bool RunSilent(string xml_path)
        {
            silent = true;
            if (string.IsNullOrEmpty(xml_path))
            {
                LogError("Silent mode needs an XML file (/xml=<path>).");
                return false;
            }
            Settings.init();
            Settings.Load_Settings(true, reg_location, false, kw_tabs.config_prefs.ToString());
            Settings.Load_Settings(true, reg_location, false, kw_tabs.xml_save.ToString());
            Settings.Load_Settings(true, reg_location, false, kw_tabs.licensing.ToString());
            Settings.Load_Settings(false, xml_path, true, null);
            if (ConfigFromRegistry || ConfigLocation != xml_path)
            {
                LogError("Silent mode: the XML file '" + xml_path + "' could not be loaded.");
                return false;
            }
            if (!Settings.Save_Settings(true, reg_location, null))
            {
                LogError("Silent mode: the settings could not be saved to '" + reg_location + "'.");
                return false;
            }
            return true;
        }

        private static bool HandXmlToRunningInstance(string xml_path)
        {
            try
            {
                XmlLoaderSvc.GetClient().LoadXml(Path.GetFullPath(xml_path));
                return true;
            }
            catch (Exception ex)
            {
                LogWarnFormat("No running configuration tool took the XML file; this instance loads it.\r\n\r\n{0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies the configuration preferences the splash loaded into the shared fields.
        /// </summary>
        internal static void ReadConfigPrefs()
        {
            multi_mode = Convert.ToInt32(Settings["ConfigTool", "Multi_Settings_Mode"][Settings.current_value], NumberFormat);
            default_load = Settings["ConfigTool", "Default_Config_XMLPath"][Settings.current_value].ToString();
            default_save = Settings["ConfigTool", "Default_Save_Path"][Settings.current_value].ToString();
            lic_type = Convert.ToInt32(Settings["License", "Type"][Settings.current_value], NumberFormat);
            lic_model = (ProductModels)Convert.ToInt32(Settings["License", "Model"][Settings.current_value], NumberFormat);
        }

        private static IEnumerable<IXmlSettingValidator> GetXmlSettingValidators()
        {
            // One of each access list: each tells whether an XML setting belongs to it.
            return typeof(DormeRoACLBase).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(DormeRoACLBase)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IXmlSettingValidator)Activator.CreateInstance(t))
                .ToArray();
        }
        #endregion

        #region Title, licence and helpers
        /// <summary>
        /// Shows where the settings came from in the main window's title and remembers it.
        /// An empty location means the defaults.
        /// </summary>
        internal static void titlebartext(bool fromRegistry, string location)
        {
            ConfigFromRegistry = fromRegistry;
            ConfigLocation = location ?? string.Empty;
            if (Main_Form == null || silent)
                return;
            string source;
            if (ConfigLocation.Length == 0)
                source = "Default Settings";
            else if (fromRegistry)
                source = "Registry: HKLM\\SOFTWARE\\" + ConfigLocation;
            else
                source = "XML: " + ConfigLocation;
            Main_Form.Text = Display_Name + " Configuration Tool - " + source;
        }

        /// <summary>
        /// The system code the licence dialog shows, asked of the licensing library once;
        /// "&lt;ERROR&gt;" when the library cannot give one (the reason is logged).
        /// </summary>
        internal static string SystemCode
        {
            get
            {
                if (system_code != null)
                    return system_code;
                string code;
                if (LicenseFunctions.GetSystemCode(new Version(VersionInfo.KW_Version[0], VersionInfo.KW_Version[1], VersionInfo.KW_Version[2]), out code))
                    system_code = code;
                else
                {
                    LogError("Failed to get the system code.\r\n\r\n" + code);
                    system_code = "<ERROR>";
                }
                return system_code;
            }
        }

        /// <summary>
        /// Runs the KWLBn.dat download tool into the install folder; waits for it unless runAsync.
        /// </summary>
        internal static void DoKWLBnDL(bool runAsync)
        {
            try
            {
                string tool = Path.Combine(install_path, "KWVLKBLDLTool.exe");
                if (!File.Exists(tool))
                {
                    LogError("The KWLBn.dat download tool was not found at '" + tool + "'.");
                    return;
                }
                Process proc = Process.Start(tool, "/dir=\"" + install_path + "\"");
                if (!runAsync)
                {
                    proc.WaitForExit();
                    proc.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogError("Failed to run the KWLBn.dat download tool.\r\n\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes the network adapters the last system code was built from to the event log.
        /// </summary>
        internal static void DoAdapterInfoLog(int eventId)
        {
            Utils.LogEvent("DormeRo Config Tool", "Adapter information (" + eventId + "):\r\n" + LicenseFunctions.LastAdapterInfo, EventLogEntryType.Information);
        }

        internal static void LogError(string message)
        {
            Utils.LogEvent("DormeRo Config Tool", message, EventLogEntryType.Error);
        }

        internal static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        internal static void LogWarnFormat(string format, params object[] args)
        {
            Utils.LogEvent("DormeRo Config Tool", string.Format(format, args), EventLogEntryType.Warning);
        }
        #endregion
    }
}
