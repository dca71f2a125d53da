/*
 * Describes an add-in by assembly path and class name and uses reflection helpers to resolve the
 * add-in type, its configuration type and an instance of the configuration control. The
 * constructor and both property setters rerun UpdateReflectionInfo, so ConfigControl follows the
 * latest path and class pair. A failure is logged and, unless SubMain.silent is set, shown in a
 * message box, but a static timestamp table shared by all instances holds back repeat reports for
 * the same pair for about ten seconds.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using KW_ConfigTools.AddonConfig;

namespace KW_ConfigTools
{

    internal class DotNetAssemblyItem
    {
        // Assembly Path
        //

        private string _path;
        /// <summary>
        /// Each assignment reloads with the current class name, so setting the path and then the
        /// class runs the load twice, and the first run can fail and report if the old class name
        /// does not fit the new path.
        /// </summary>
        internal string AssemblyPath
        {
            set
            {
                _path = value;
                UpdateReflectionInfo();
            }

            get
            {
                return _path;
            }
        }

        // Assembly Class Name
        //
        private string _classname;
        internal string ClassName
        {
            set
            {
                _classname = value;
                UpdateReflectionInfo();
            }

            get
            {
                return _classname;
            }
        }

        // Assembly Reflection
        //
        private Assembly _asm;
        private Type _addon_type;
        private Type _config_type;
        private ConfigurationControlBase _config_ctrl;
        internal ConfigurationControlBase ConfigControl
        {
            get
            {
                return _config_ctrl;
            }
        }

        // Constructer / Deconstructer
        //

        internal DotNetAssemblyItem() : this(string.Empty, string.Empty) { }
        internal DotNetAssemblyItem(string AsmPath, string AsmClass)
        {
            _classname = AsmClass;
            _path = AsmPath;
            UpdateReflectionInfo();
        }

        /// <summary>
        /// Returns true when either value is empty (all results cleared) or when loading succeeds,
        /// and false after any exception; ConfigControl is null whenever false is returned.
        /// </summary>
        private bool UpdateReflectionInfo()
        {
            try
            {
                if (string.IsNullOrEmpty(_path) || string.IsNullOrEmpty(_classname))
                {
                    _asm = null;
                    _addon_type = null;
                    _config_type = null;
                    _config_ctrl = null;
                    return true;
                }

                // Results are cleared before loading so that a failure further down leaves
                // ConfigControl null rather than the previous add-in's control.
                _addon_type = null;
                _config_type = null;
                _config_ctrl = null;
                _asm = UtilityFunctions.LoadAsm(_path);

                _addon_type = UtilityFunctions.GetTypeFromAsm(_asm, _classname);

                _config_type = UtilityFunctions.GetAddonConfigTypeFromAddonType(_addon_type);

                // An add-in class that is also its own configuration type is refused by throwing,
                // which sends control to the catch block below like any other load failure.
                if (_addon_type != null && _config_type != null && _addon_type.Equals(_config_type))
                {
                    throw new AddinException("The " + SubMain.Display_Name + " addin type cannot be the same as the addin configuration type.");
                }

                // If the created object is not a ConfigurationControlBase the cast throws before
                // the field is assigned, so _config_ctrl stays null.
                _config_ctrl = (ConfigurationControlBase)UtilityFunctions.GetInstanceOfType(_config_type);

                return (true);
            }
            catch (Exception ex)
            {
                // Interning yields one shared string object per path and class pair, so locking on
                // it makes concurrent failures for the same pair wait for each other while other
                // pairs go ahead.
                string _last_failed_log_key = $"P:{_path}::C:{_classname}";
                object _last_failed_log_lock = null;
                bool _last_failed_log_locked = false;
                try
                {
                    Monitor.Enter(_last_failed_log_lock = string.Intern(_last_failed_log_key), ref _last_failed_log_locked);

                    bool _has_last_err;
                    DateTime _last_addin_err_time;
                    lock (_lastAddinFailedLog)
                    {
                        _has_last_err = _lastAddinFailedLog.TryGetValue(_last_failed_log_key, out _last_addin_err_time);
                    }
                    if (_has_last_err)
                    {
                        // Whole elapsed seconds up to 10 suppress the report: 10.9 s floors to 10
                        // and is skipped, while 11.0 s is reported again.
                        if (Math.Floor((DateTime.UtcNow - _last_addin_err_time).TotalSeconds) <= 10)
                        {
                            return false;
                        }
                    }

                    var msg = $"Failed to load addin type '{_classname}' from library '{_path}'.";

                    SubMain.LogError(msg + "\r\n\r\n" + ex.ToString());

                    if (!SubMain.silent)
                    {
                        MessageBox.Show(msg, "Addin Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // The time is recorded only after a report, so skipped failures do not push
                    // the window forward.
                    lock (_lastAddinFailedLog)
                    {
                        _lastAddinFailedLog[_last_failed_log_key] = DateTime.UtcNow;
                    }

                    return false;
                }
                finally
                {
                    if (_last_failed_log_locked)
                    {
                        Monitor.Exit(_last_failed_log_lock);
                    }
                }
            }
        }
        ~DotNetAssemblyItem()
        {
            _classname = null;
            _path = null;
        }

        /// <summary>
        /// Shared by every instance and guarded by locking on the dictionary itself; entries are
        /// overwritten per key rather than removed.
        /// </summary>
        static Dictionary<string, DateTime> _lastAddinFailedLog = new Dictionary<string, DateTime>();
    }
}
