/*
 * Holds plain data records for a settings tool: one input device's configuration, a SIP codec
 * name, an event log filter, dialog blocking rules with their child lists, and helpers for posting
 * a file and reporting the result of an asynchronous post. InputDeviceItem either starts from
 * built-in defaults or copies default values row by row from a settings table, and its properties
 * clamp numbers or turn null strings into empty ones. DialogBlockingItem extends
 * DialogBlockingChildItem with a DialogBlockingChildren list, so Clone and Equals on an item walk
 * down into each child in list order. PostFile carries either the file contents or a path that is
 * read again on every FileData access. The types share no state.
 */
using System;
using Microsoft.Win32;
using System.Collections;
using System.Data;
using System.DirectoryServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.AccessControl;
using System.Net.NetworkInformation;
using System.ServiceModel;
using Microsoft.Win32.SafeHandles;

namespace KW_ConfigTools
{    
    #region //InputDevices
    /// <summary>
    /// Settings record for one input device: general device values, file and video capture, image,
    /// scan, card-form parsing and bill acceptor values. Several flags are kept as ints behind bool
    /// properties, and most setters clamp or normalize what they are given.
    /// </summary>
    internal class InputDeviceItem
    {
        private InputACL prv_ACL;
        private int prv_DeviceType;
        private int prv_DeviceSubType;
        /// <summary>
        /// Stored as 0 or 1 by Enabled; the parameterless constructor never sets it, so a new item
        /// starts disabled.
        /// </summary>
        private int prv_DeviceEnabled;
        private int prv_DeviceDataSendType;
        private int prv_DeviceComPort;
        private string prv_DeviceName;
        private string prv_DeviceUrl;
        private string prv_DeviceUrlTarget;

        private string _AppLogGroupName;
        /// <summary>
        /// Builds an item from fixed defaults with no settings lookup, for example a video bit rate
        /// of 256000, image format 3 and JPEG quality 75. SubType and DataSendType are not set and
        /// stay 0.
        /// </summary>
        internal InputDeviceItem()
        {
            prv_ACL = new InputACL();
            prv_DeviceName = string.Empty;
            prv_DeviceUrl = string.Empty;
            prv_DeviceUrlTarget = string.Empty;
            _AppLogGroupName = string.Empty;
            // Type and ComPort both start at 1 here, while the settings constructor leaves them at
            // 0 when no matching row exists.
            prv_DeviceType = 1;
            prv_DeviceComPort = 1;

            _input_file_path = string.Empty;
            _input_file_template = string.Empty;
            _video_bitrate = 256000;
            _video_width = 0;
            _video_height = 0;
            _video_framerate = 0;
            _video_brightness = 0;
            _audio_device_name = string.Empty;
            _video_subtype = string.Empty;
            _img_format = 3;
            _jpg_quality = 75;
            _img_width = 0;
            _img_height = 0;
            _scan_brightness = 0;
            _scan_contrast = 0;
            _scan_height = 0;
            _scan_intent = 1;
            _scan_resolution = 0;
            _scan_width = 0;
            _card_number_field = string.Empty;
            _card_type_mode = 0;
            _ddl_card_type = string.Empty;
            _enable_cc_form_parse = 0;
            _exp_date_mode = 0;
            _exp_ddl_month = string.Empty;
            _exp_ddl_year = string.Empty;
            _exp_field = string.Empty;
            _exp_sep = string.Empty;
            _name_field = string.Empty;
            _no_fire_onchange = 0;
            _post_parse_nav = string.Empty;
            _technik_columns = 1;
            _technik_billvalue = 0;
            _bill_acceptor_escrow = 0;
        }
        /// <summary>
        /// Fills the item from the KwSettings table's default_value column. This constructor does
        /// not chain to the parameterless one, so any value whose row is missing keeps the field's
        /// language default (0, false or null), not the defaults shown above. For example, with no
        /// 'Input Jpeg Quality' row JpegQuality reads 0, not 75.
        /// </summary>
        internal InputDeviceItem(ref Settings_Table_Functions settings_tbl)
        {
            prv_ACL = new InputACL();
            // Each lookup filters on key path, value name and is_depricated = false. The value is
            // copied only when exactly one row matches, so zero rows or duplicate rows both leave
            // the field untouched.
            DataRow[] DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Device Enabled' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                // Only the exact text "1" enables the device. "true", "01" or " 1" all give false.
                Enabled = (DataRows[0]["default_value"].ToString() == "1");
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Device Com Port' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                // These conversions pass SubMain.NumberFormat as the format provider. A value that
                // cannot be converted to an int throws and ends construction.
                ComPort = Convert.ToInt32(DataRows[0]["default_value"], SubMain.NumberFormat);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Device Name' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                DeviceName = DataRows[0]["default_value"].ToString();
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Device Type' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                Type = Convert.ToInt32(DataRows[0]["default_value"], SubMain.NumberFormat);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Device SubType' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                SubType = Convert.ToInt32(DataRows[0]["default_value"], SubMain.NumberFormat);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Navigate Page' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                DataSendUrl = DataRows[0]["default_value"].ToString();
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Navigate Target' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                DataSendUrlTarget = DataRows[0]["default_value"].ToString();
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'AppLog Group Name' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                AppLogGroupName = DataRows[0]["default_value"].ToString();
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Navigate Post Data' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                DataSendType = Convert.ToInt32(DataRows[0]["default_value"], SubMain.NumberFormat);
            }

            // Values from here on are written straight to the backing fields, which skips the
            // setters' clamping and null handling. Strings go through Convert.ToString.
            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input File Path' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _input_file_path = Convert.ToString(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input File Template' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _input_file_template = Convert.ToString(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Video Bit Rate' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                // This conversion and the other video and image ones have no format provider, so
                // Convert.ToInt32 parses with the current culture rather than
                // SubMain.NumberFormat.
                _video_bitrate = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Video Width' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _video_width = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Video Height' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _video_height = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Video Frame Interval' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _video_framerate = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Video Brightness' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _video_brightness = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Video Audio Device' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _audio_device_name = Convert.ToString(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Video SubType' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _video_subtype = Convert.ToString(DataRows[0]["default_value"]);
            }            

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Bitmap Format' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                // Assigned directly, so a stored 0 or 7 stays as is. Only the ImageFormat setter
                // forces values outside 1 to 3 to 3.
                _img_format = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Jpeg Quality' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                // Likewise not clamped here. A stored 150 stays 150 until JpegQuality is set
                // again.
                _jpg_quality = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Image Width' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _img_width = Convert.ToInt32(DataRows[0]["default_value"]);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Image Height' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _img_height = Convert.ToInt32(DataRows[0]["default_value"]);
            }
            
            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Technik Columns' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _technik_columns = Convert.ToInt32(DataRows[0]["default_value"], SubMain.NumberFormat);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input Technik BillValue' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                _technik_billvalue = Convert.ToInt32(DataRows[0]["default_value"], SubMain.NumberFormat);
            }

            DataRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input BillAcceptor Escrow' AND is_depricated = false");
            if (DataRows.GetLength(0) == 1)
            {
                // Stored as the raw int, so any positive value, such as 2, makes
                // BillAcceptorEscrow read true.
                _bill_acceptor_escrow = Convert.ToInt32(DataRows[0]["default_value"], SubMain.NumberFormat);
            }
            
            // These card-form values are read through the settings object's indexer by key path
            // and value name, and there is no row-count check. Each row's column is selected with
            // settings_tbl.default_value.
            DataRow dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Number Field1"];
            // The int fields read here feed bool properties that test > 0, so a stored 2 reads as
            // true.
            _card_number_field = Convert.ToString(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Type Mode1"];
            _card_type_mode = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "DDL Card Type1"];
            _ddl_card_type = Convert.ToString(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Enable CC Form Parse1"];
            _enable_cc_form_parse = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Date Mode1"];
            _exp_date_mode = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Month1"];
            _exp_ddl_month = Convert.ToString(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Year1"];
            _exp_ddl_year = Convert.ToString(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Field1"];
            _exp_field = Convert.ToString(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Sep1"];
            _exp_sep = Convert.ToString(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Name Field1"];
            _name_field = Convert.ToString(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "No Fire OnChange1"];
            _no_fire_onchange = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["AddIn\\DordaVel\\Input Devices", "Post Parse Nav1"];
            _post_parse_nav = Convert.ToString(dr[settings_tbl.default_value]);

            // Scan values come from the 'Input' path through the same indexer. None of their
            // setters clamp, so they keep whatever the table holds.
            dr = settings_tbl["Input", "Input Scan Intent"];
            _scan_intent = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["Input", "Input Scan Width"];
            _scan_width = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["Input", "Input Scan Height"];
            _scan_height = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["Input", "Input Scan Resolution"];
            _scan_resolution = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["Input", "Input Scan Brightness"];
            _scan_brightness = Convert.ToInt32(dr[settings_tbl.default_value]);
            dr = settings_tbl["Input", "Input Scan Contrast"];
            _scan_contrast = Convert.ToInt32(dr[settings_tbl.default_value]);
        }
        /// <summary>
        /// Runs only when the garbage collector finalizes the object. It releases references only
        /// and does nothing else.
        /// </summary>
        ~InputDeviceItem()
        {
            prv_ACL = null;
            prv_DeviceName = null;
            prv_DeviceUrl = null;
            prv_DeviceUrlTarget = null;
            _AppLogGroupName = null;
            
            _input_file_path = null;
            _input_file_template = null;
            _audio_device_name = null;
            _video_subtype = null;
        }


        private string _card_number_field;
        internal string CardNumberField
        {
            get { return _card_number_field; }
            // Null is stored as empty, so the getter never returns null after a set. The other
            // card-form string setters follow the same rule.
            set { _card_number_field = value == null ? string.Empty : value; }
        }

        private int _card_type_mode;
        internal int CardTypeMode
        {
            get { return _card_type_mode; }
            set { _card_type_mode = value; }
        }

        private string _ddl_card_type;
        internal string DDLCardType
        {
            get { return _ddl_card_type; }
            set { _ddl_card_type = value == null ? string.Empty : value; }
        }

        private int _enable_cc_form_parse;
        /// <summary>
        /// Backed by an int: the setter stores 1 or 0, and the getter is true for any positive
        /// value, including values above 1 read from settings.
        /// </summary>
        internal bool EnabledCCFormParse
        {
            get { return _enable_cc_form_parse > 0; }
            set { _enable_cc_form_parse = value ? 1 : 0; }
        }

        private int _exp_date_mode;
        internal int ExpDateMode
        {
            get { return _exp_date_mode; }
            set { _exp_date_mode = value; }
        }

        private string _exp_ddl_month;
        internal string ExpDDLMonth
        {
            get { return _exp_ddl_month; }
            set { _exp_ddl_month = value == null ? string.Empty : value; }
        }

        private string _exp_ddl_year;
        internal string ExpDDLYear
        {
            get { return _exp_ddl_year; }
            set { _exp_ddl_year = value == null ? string.Empty : value; }
        }

        private string _exp_field;
        internal string ExpField
        {
            get { return _exp_field; }
            set { _exp_field = value == null ? string.Empty : value; }
        }

        private string _exp_sep;
        internal string ExpSep
        {
            get { return _exp_sep; }
            set { _exp_sep = value == null ? string.Empty : value; }
        }

        private string _name_field;
        internal string CCNameField
        {
            get { return _name_field; }
            set { _name_field = value == null ? string.Empty : value; }
        }

        private int _no_fire_onchange;
        internal bool CCParseNoFireOnChange
        {
            get { return _no_fire_onchange > 0; }
            set { _no_fire_onchange = value ? 1 : 0; }
        }

        private string _post_parse_nav;
        internal string CCPostParseNav
        {
            get { return _post_parse_nav; }
            set { _post_parse_nav = value == null ? string.Empty : value; }
        }

        internal InputACL Input_ACL
        {
            get { return prv_ACL; }
            set { prv_ACL = value; }
        }

        internal int Type
        {
            get { return prv_DeviceType; }
            set { prv_DeviceType = value; }
        }

        internal int SubType
        {
            get { return prv_DeviceSubType; }
            set { prv_DeviceSubType = value; }
        }

        /// <summary>
        /// Unlike the other flag properties, this one is true only when the stored value is exactly
        /// 1.
        /// </summary>
        internal bool Enabled
        {
            get { return (prv_DeviceEnabled == 1); }
            set { prv_DeviceEnabled = value ? 1 : 0; }
        }

        internal int DataSendType
        {
            get { return prv_DeviceDataSendType; }
            set { prv_DeviceDataSendType = value; }
        }

        internal int ComPort
        {
            get { return prv_DeviceComPort; }
            set { prv_DeviceComPort = value; }
        }

        /// <summary>
        /// DeviceName, DataSendUrl and DataSendUrlTarget store null as given, and the settings
        /// constructor can leave them null when no row matched.
        /// </summary>
        internal string DeviceName
        {
            get { return prv_DeviceName; }
            set { prv_DeviceName = value; }
        }

        internal string DataSendUrl
        {
            get { return prv_DeviceUrl; }
            set { prv_DeviceUrl = value; }
        }

        internal string DataSendUrlTarget
        {
            get { return prv_DeviceUrlTarget; }
            set { prv_DeviceUrlTarget = value; }
        }

        internal string AppLogGroupName
        {
            get { return _AppLogGroupName; }
            // Null becomes empty, so AppLogGroupName can only be null if the settings constructor
            // found no row and never called this setter.
            set { _AppLogGroupName = (value != null) ? value : string.Empty; }
        }


        private string _input_file_path;
        internal string InputFilePath
        {
            // The getter also guards against null because the settings constructor can leave the
            // field null when no row matched. Callers get an empty string in that case.
            get { return (_input_file_path != null) ? _input_file_path : string.Empty; }
            set { _input_file_path = (value == null) ? string.Empty : value; }
        }

        private string _input_file_template;
        internal string InputFileTemplate
        {
            get { return (_input_file_template != null) ? _input_file_template : string.Empty; }
            set { _input_file_template = (value == null) ? string.Empty : value; }
        }

        private int _video_bitrate;
        internal int VideoBitRate
        {
            get { return _video_bitrate; }
            // Negative values become 0 and every other value is kept. The video and image size
            // setters below use the same rule.
            set { _video_bitrate = (value < 0) ? 0 : value; }
        }

        private int _video_width;
        internal int VideoWidth
        {
            get { return _video_width; }
            set { _video_width = (value < 0) ? 0 : value; }
        }

        private int _video_height;
        internal int VideoHeight
        {
            get { return _video_height; }
            set { _video_height = (value < 0) ? 0 : value; }
        }

        private int _video_framerate;
        internal int VideoFrameInterval
        {
            get { return _video_framerate; }
            set { _video_framerate = (value < 0) ? 0 : value; }
        }

        private int _video_brightness;
        internal int VideoBrightness
        {
            get { return _video_brightness; }
            set { _video_brightness = (value < 0) ? 0 : value; }
        }

        private string _audio_device_name;
        internal string VideoAudioDevice
        {
            get { return (_audio_device_name != null) ? _audio_device_name : string.Empty; }
            set { _audio_device_name = (value == null) ? string.Empty : value; }
        }

        private string _video_subtype;
        internal string VideoSubType
        {
            get { return (_video_subtype != null) ? _video_subtype : string.Empty; }
            set { _video_subtype = (value == null) ? string.Empty : value; }
        }        

        private int _img_format;
        internal int ImageFormat
        {
            get { return _img_format; }
            // Values outside 1 to 3 fall back to 3: 0 gives 3, 4 gives 3, and 2 stays 2.
            set { _img_format = (value < 1 || value > 3) ? 3 : value; }
        }

        private int _jpg_quality;
        internal int JpegQuality
        {
            get { return _jpg_quality; }
            // Clamps to the range 0 to 100: -5 gives 0, 150 gives 100, and 75 stays 75.
            set { _jpg_quality = (value < 0) ? 0 : (value > 100) ? 100 : value; }
        }

        private int _img_width;
        internal int ImageWidth
        {
            get { return _img_width; }
            set { _img_width = (value < 0) ? 0 : value; }
        }

        private int _img_height;
        internal int ImageHeight
        {
            get { return _img_height; }
            set { _img_height = (value < 0) ? 0 : value; }
        }

        private int _scan_intent;
        internal int ScanIntent
        {
            get { return _scan_intent; }
            set { _scan_intent = value; }
        }

        private int _scan_width;
        internal int ScanWidth
        {
            get { return _scan_width; }
            set { _scan_width = value; }
        }

        private int _scan_height;
        internal int ScanHeight
        {
            get { return _scan_height; }
            set { _scan_height = value; }
        }

        private int _scan_resolution;
        internal int ScanResolution
        {
            get { return _scan_resolution; }
            set { _scan_resolution = value; }
        }

        private int _scan_brightness;
        internal int ScanBrightness
        {
            get { return _scan_brightness; }
            set { _scan_brightness = value; }
        }

        private int _scan_contrast;
        internal int ScanContrast
        {
            get { return _scan_contrast; }
            set { _scan_contrast = value; }
        }
        private int _technik_columns;
        internal int TechnikColumns
        {
            get { return _technik_columns; }
            set { _technik_columns = value; }
        }

        private int _technik_billvalue;
        internal int TechnikBillValue
        {
            get { return _technik_billvalue; }
            set { _technik_billvalue = value; }
        }

        //Escrow for Bill acceptor devices
        private int _bill_acceptor_escrow;
        internal bool BillAcceptorEscrow
        {
            get { return _bill_acceptor_escrow > 0; }
            set { _bill_acceptor_escrow = value ? 1 : 0; }
        }
    }
    #endregion

    #region//SipCodecItem
    /// <summary>
    /// Wraps a SIP codec name string that the constructor requires to be non-empty, with implicit
    /// conversions to and from string.
    /// </summary>
    internal class SipCodecItem
    {
        private string _val;
        /// <summary>
        /// Rejects null with ArgumentNullException and "" with ArgumentException. Whitespace such
        /// as " " is accepted.
        /// </summary>
        public SipCodecItem(string value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }
            if (value.Length < 1)
            {
                throw new System.ArgumentException("Parameter 'value' cannot be empty.", "value");
            }
            else
            {
                _val = value;
            }
        }
        /// <summary>
        /// Unlike the constructor, this conversion does not throw. Null or empty text gives a null
        /// item, so assigning "" to a SipCodecItem variable yields null.
        /// </summary>
        public static implicit operator SipCodecItem(string v)
        {
            if (!string.IsNullOrEmpty(v))
            {
                return new SipCodecItem(v);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// A null item converts to a null string, so code moving between the two types needs null
        /// checks on both sides.
        /// </summary>
        public static implicit operator string(SipCodecItem v)
        {
            if (v != null)
            {
                return v._val;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the stored text unchanged, the same value the implicit string conversion gives.
        /// </summary>
        public override string ToString()
        {
            return _val;
        }
    }
    #endregion

    #region //EventLogFilterEntry
    /// <summary>
    /// One event log filter made of an entry type, a source text and a message text. The
    /// constructors validate all three.
    /// </summary>
    internal class EventLogFilterEntry
    {
        /// <summary>
        /// This is not a [Flags] enum, so only the listed single values count as valid in the int
        /// constructor. All = -1 is also accepted.
        /// </summary>
        public enum EventLogFilterTypes
        {
            [StringValue("Match All")]
                All = -1,
            Success = 0,
            Error = 1,
            Warning = 2,
            Information = 4,
            [StringValue("Audit Success")]
                SuccessAudit = 8,
            [StringValue("Audit Failure")]
                FailureAudit = 16,
        }
        
        private EventLogFilterTypes _type;
        internal EventLogFilterTypes TypeFilter
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Prefers the text from the member's StringValue attribute, for example "Audit Failure"
        /// for FailureAudit. When the lookup yields null or empty, it falls back to the enum member
        /// name.
        /// </summary>
        internal string TypeFilterName
        {
            get
            {
                string val = StringEnum.GetStringValue(TypeFilter);
                val = (string.IsNullOrEmpty(val)) ? TypeFilter.ToString() : val;
                return val;
            }
        }

        private string _src;
        public string SourceFilter
        {
            get { return _src; }
            set { _src = value; }
        }

        private string _msg;
        public string MessageFilter
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// Casts to int and chains to the int constructor, so an undefined value such as
        /// (EventLogFilterTypes)5 still throws there.
        /// </summary>
        public EventLogFilterEntry(EventLogFilterTypes type, string srcflt, string msgflt)
            : this((int)type, srcflt, msgflt)
        {
        }

        /// <summary>
        /// Checks run in order: type, then srcflt, then msgflt. The first bad argument decides
        /// which exception is thrown.
        /// </summary>
        public EventLogFilterEntry(int type, string srcflt, string msgflt)
        {
            // Enum.IsDefined needs an exact declared value: 3 (Error plus Warning) throws, while
            // -1 and 16 pass.
            if (!System.Enum.IsDefined(typeof(EventLogFilterEntry.EventLogFilterTypes), type))
            {
                throw new System.ArgumentException("Parameter 'type' must be a valid EventLogFilterTypes value.", "type");
            }
            else
            {
                _type = (EventLogFilterEntry.EventLogFilterTypes)type;
            }
            // Null is rejected but an empty string is accepted for both text filters.
            if (srcflt == null)
            {
                throw new System.ArgumentNullException("srcflt");
            }
            else
            {
                _src = srcflt;
            }
            if (msgflt == null)
            {
                throw new System.ArgumentNullException("msgflt");
            }
            else
            {
                _msg = msgflt;
            }
        }
    }
    #endregion


#region //DialogBlockingChildItem
/// <summary>
/// Describes one dialog to match by class, title and id, plus a description. It also serves as the
/// base of DialogBlockingItem.
/// </summary>
internal class DialogBlockingChildItem
{
    private string _DBClass;
    private string _DBTitle;
    private int _DBId;
    private string _DBDesc;
    internal DialogBlockingChildItem()
    {
        _DBClass = System.String.Empty;
        _DBTitle = System.String.Empty;
        _DBId = 0;
        _DBDesc = System.String.Empty;
    }
    ~DialogBlockingChildItem()
    {
        _DBClass = null;
        _DBTitle = null;
        _DBId = 0;
        _DBDesc = null;
    }
    internal string Class
    {
        get { return _DBClass; }
        set { _DBClass = value; }
    }
    internal string Title
    {
        get { return _DBTitle; }
        set { _DBTitle = value; }
    }
    internal int Id
    {
        get { return _DBId; }
        set { _DBId = value; }
    }
    internal string DBDesc
    {
        get { return _DBDesc; }
        set { _DBDesc = value; }
    }
    /// <summary>
    /// Copies all four values into a new item. Strings are immutable, so sharing the references is
    /// enough.
    /// </summary>
    internal DialogBlockingChildItem Clone()
    {
        DialogBlockingChildItem tmpDialogBlockingChildItem = null;
        tmpDialogBlockingChildItem = new DialogBlockingChildItem();
        tmpDialogBlockingChildItem.Class = Class;
        tmpDialogBlockingChildItem.Title = Title;
        tmpDialogBlockingChildItem.Id = Id;
        tmpDialogBlockingChildItem.DBDesc = DBDesc;
        return tmpDialogBlockingChildItem;
    }
    /// <summary>
    /// Overloads rather than overrides object.Equals, so object.Equals, GetHashCode and collections
    /// that rely on them still compare by reference.
    /// </summary>
    internal bool Equals(DialogBlockingChildItem Item)
    {
        return Equals(Item, true);
    }
    /// <summary>
    /// Class, Id and Title always have to match, with ordinal, case-sensitive string comparison.
    /// DBDesc is compared only when ExactMatch is true. A null Item throws NullReferenceException
    /// on its first property read.
    /// </summary>
    internal bool Equals(DialogBlockingChildItem Item, bool ExactMatch)
    {
        if (Item.Class != Class) return false;
        if (Item.Id != Id) return false;
        if (Item.Title != Title) return false;
        if (!ExactMatch) return true;
        if (Item.DBDesc != DBDesc) return false;
        return true;
    }
}
#endregion
    
#region //DialogBlockingItem
/// <summary>
/// A top-level blocking rule: adds the block flag, alert settings, a legacy flag and a list of
/// child matches to the base matching fields.
/// </summary>
internal class DialogBlockingItem : DialogBlockingChildItem
{
    private bool _AlertFlag;
    private string _AlertText;
    private bool _Block;
    private DialogBlockingChildren _Children;
    private bool _LegacyMode;
        
    /// <summary>
    /// The base constructor runs first, so Class, Title and DBDesc start empty. LegacyMode is not
    /// set and starts false.
    /// </summary>
    internal DialogBlockingItem()
    {
        _AlertFlag = false;
        _AlertText = "This function has been disabled.";
        _Block = false;
        _Children = new DialogBlockingChildren();
    }
    ~DialogBlockingItem()
    {
        _AlertFlag = false;
        _AlertText = null;
        _Block = false;
        _Children = null;
    }
    internal DialogBlockingChildren Children
    {
        get { return _Children; }
        set { _Children = value; }
    }
    internal bool Block
    {
        get { return _Block; }
        set { _Block = value; }
    }
    internal bool AlertFlag
    {
        get { return _AlertFlag; }
        set { _AlertFlag = value; }
    }
    internal string AlertText
    {
        get { return _AlertText; }
        set { _AlertText = value; }
    }
    internal bool LegacyMode
    {
        get { return _LegacyMode; }
        set { _LegacyMode = value; }
    }
    /// <summary>
    /// Hides the base Clone with new, so calling Clone through a DialogBlockingChildItem reference
    /// copies only the four base values.
    /// </summary>
    internal new DialogBlockingItem Clone()
    {
        DialogBlockingItem tmpDialogBlockingItem = null;
        tmpDialogBlockingItem = new DialogBlockingItem();
        tmpDialogBlockingItem.AlertFlag = AlertFlag;
        tmpDialogBlockingItem.AlertText = AlertText;
        tmpDialogBlockingItem.Block = Block;
        // Deep-copies the child list, so editing the clone's children leaves this item's children
        // as they were. If Children has been set to null, this line throws.
        tmpDialogBlockingItem.Children = Children.Clone();
        tmpDialogBlockingItem.Class = Class;
        tmpDialogBlockingItem.Id = Id;
        tmpDialogBlockingItem.Title = Title;
        tmpDialogBlockingItem.DBDesc = DBDesc;
        tmpDialogBlockingItem.LegacyMode = LegacyMode;
        return tmpDialogBlockingItem;
    }
    internal new bool Equals(DialogBlockingItem Item)
    {
        return Equals(Item, true);
    }
    /// <summary>
    /// Compares the child lists first, passing ExactMatch down to each child. The match values are
    /// compared next, and the alert, block, description and legacy values only on an exact match.
    /// </summary>
    internal new bool Equals(DialogBlockingItem Item, bool ExactMatch)
    {
        // Child order counts: the same children in a different order make the items unequal.
        if (!Item.Children.Equals(Children, ExactMatch)) return false;
        if (Item.Class != Class) return false;
        if (Item.Id != Id) return false;
        if (Item.Title != Title) return false;
        if (!ExactMatch) return true;
        if (Item.AlertFlag != AlertFlag) return false;
        if (Item.AlertText != AlertText) return false;
        if (Item.Block != Block) return false;
        if (Item.DBDesc != DBDesc) return false;
        if (Item.LegacyMode != LegacyMode) return false;
        return true;
    }
    /// <summary>
    /// Converts a legacy rule once. Each child whose Class is non-empty and differs from this
    /// item's Class gets Class cleared and Title set to the fixed pattern. For example, with parent
    /// Class "A" and children "A", "" and "B", only "B" is rewritten.
    /// </summary>
    internal void UpgradeFromLegacy()
    {
        // Items already in the current mode are left alone, so calling this method again makes no
        // further changes.
        if (!LegacyMode) return;
        for (int i = 0; i < Children.Count; i++)
        {
            // string.Compare here is case-sensitive, so a child Class of "a" under a parent "A"
            // counts as different and is rewritten.
            if (!string.IsNullOrEmpty(Children[i].Class) && string.Compare(Children[i].Class, Class) != 0)
            {
                Children[i].Class = string.Empty;
                Children[i].Title = @"[.|\r|\n]*";
            }
        }
        // Cleared only after every child has been checked.
        LegacyMode = false;
    }
}
#endregion
    
#region //DialogBlockingChildren
    /// <summary>
    /// Ordered list of DialogBlockingChildItem kept in an untyped ArrayList. Only the typed Add and
    /// the indexer put items in, so each slot holds a child item or null.
    /// </summary>
    internal class DialogBlockingChildren
    {
        private ArrayList _DBChildren;
        internal DialogBlockingChildren()
        {
            _DBChildren = new ArrayList();
        }
        ~DialogBlockingChildren()
        {
            _DBChildren.Clear();
            _DBChildren = null;
        }
        internal int Count
        {
            get { return _DBChildren.Count; }
        }
        /// <summary>
        /// The getter casts the stored object back to DialogBlockingChildItem. An out-of-range
        /// index throws ArgumentOutOfRangeException.
        /// </summary>
        internal DialogBlockingChildItem this[int index]
        {
            set { _DBChildren[index] = value; }
            get { return (DialogBlockingChildItem)_DBChildren[index]; }
        }
        /// <summary>
        /// ArrayList.Add returns the new index, which is never negative, so this returns true
        /// whenever it returns at all. Null items are accepted.
        /// </summary>
        internal bool Add(DialogBlockingChildItem add_item)
        {
            int tmp_index = -1;
            tmp_index = _DBChildren.Add(add_item);
            return (tmp_index >= 0);
        }
        /// <summary>
        /// Later items shift down one place, so removing index 1 of three items moves the old index
        /// 2 to 1.
        /// </summary>
        internal void Remove(int index)
        {
            _DBChildren.RemoveAt(index);
        }
        /// <summary>
        /// Swaps the two entries in place. Equal indexes leave the list unchanged, and either index
        /// out of range throws.
        /// </summary>
        internal void Swap(int Index1, int Index2)
        {
            DialogBlockingChildItem tmp = null;
            tmp = (DialogBlockingChildItem)_DBChildren[Index1];
            _DBChildren[Index1] = (DialogBlockingChildItem)_DBChildren[Index2];
            _DBChildren[Index2] = tmp;
            tmp = null;        
        }
        /// <summary>
        /// Clones each child through DialogBlockingChildItem.Clone. Clone is not virtual, so a
        /// stored DialogBlockingItem would come back as a plain child item, and a null entry makes
        /// this throw.
        /// </summary>
        internal DialogBlockingChildren Clone()
        {
            DialogBlockingChildren tmpDBChildren = null;
            tmpDBChildren = new DialogBlockingChildren();
            for (int i = 0, j = _DBChildren.Count; i < j; i++)
            {
                tmpDBChildren.Add((_DBChildren[i] as DialogBlockingChildItem).Clone());
            }
            return tmpDBChildren;
        }
        internal bool Equals(DialogBlockingChildren ChildList)
        {
            return Equals(ChildList, true);
        }
        /// <summary>
        /// Lists match only when they have the same count and each position matches under the same
        /// ExactMatch rule. [x, y] and [y, x] differ. A null ChildList throws
        /// NullReferenceException.
        /// </summary>
        internal bool Equals(DialogBlockingChildren ChildList, bool ExactMatch)
        {
            // The count check runs first, which also keeps the indexed loop below within range of
            // both lists.
            if (Count != ChildList.Count)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    if (!this[i].Equals(ChildList[i], ExactMatch))
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
#endregion    
}

namespace KW_ConfigTools.Net
{    
#region //PostFile
/// <summary>
/// A file to send in a post: a name plus either the contents themselves or a path to read later.
/// DoUrlEncode starts true from both constructors.
/// </summary>
internal class PostFile
{
    private string _FileName;
    public string FileName
    {
        get { return _FileName; }
    }

    private string _FileData;
    public string FileData
    {
        // For a path it reads the whole file with StreamReader on every access, so a change to the
        // file shows up in the next read. Stored contents are returned as given.
        get
        {
            string filedata = null;
            try
            {
                if (_DataIsPath)
                {
                    // A missing file, or a null or empty path, gives null instead of throwing.
                    if (File.Exists(_FileData))
                    {
                        using (System.IO.StreamReader f = new System.IO.StreamReader(_FileData))
                        {
                            filedata = f.ReadToEnd();
                        } //using
                        return filedata;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return _FileData;
                }
            }
            catch (System.Exception)
            {
                // Any read failure, such as a locked file or denied access, is also reported as
                // null, so callers cannot tell it apart from a missing file.
                return null;            
            }
            finally
            {
                // Clears only the local variable. The value already returned is not affected.
                filedata = null;            
            }
        }
    }

    /// <summary>
    /// Set only by the constructors and never changed afterwards: false when contents were passed
    /// in, true when a FileInfo was passed.
    /// </summary>
    private bool _DataIsPath;
    private bool _DoUrlEncode;

    public bool DoUrlEncode
    {
        get { return _DoUrlEncode; }
        set { _DoUrlEncode = value; }
    }

    /// <summary>
    /// Keeps the contents in memory. A null fileContents is stored as is, and FileData then returns
    /// null.
    /// </summary>
    public PostFile(string fileName, string fileContents)
    {
        _DataIsPath = false;
        _FileName = fileName;
        _FileData = fileContents;
        _DoUrlEncode = true;
    }

    /// <summary>
    /// FileInfo.Name gives the name without its directory, while FullName is kept for reading. A
    /// null fileInfo throws NullReferenceException.
    /// </summary>
    public PostFile(FileInfo fileInfo)
    {
        _DataIsPath = true;
        _FileName = fileInfo.Name;
        _FileData = fileInfo.FullName;
        _DoUrlEncode = true;
    }
}
#endregion

#region //PostAsyncFinishedEventArgs & PostAsyncErrorEventArgs
/// <summary>
/// Carries the response text of a finished asynchronous post to event handlers. The text is
/// read-only after construction.
/// </summary>
internal class PostAsyncFinishedEventArgs : System.EventArgs
{
    private string _response;
    public string ResponseString
    {
        get { return _response; }
    }
    public PostAsyncFinishedEventArgs(string response)
    {
        _response = response;
    }
}
    

/// <summary>
/// Carries the exception from a failed asynchronous post, along with a Handled flag that handlers
/// can set.
/// </summary>
internal class PostAsyncErrorEventArgs : System.EventArgs
{
    private Exception _exc;
    private bool _handled;
    public Exception exc
    {
        get { return _exc; }
    }
    /// <summary>
    /// Starts false. A handler sets it to true to report that it dealt with the error.
    /// </summary>
    public bool Handled
    {
        get { return _handled; }
        set { _handled = value; }
    }
    public PostAsyncErrorEventArgs(Exception exc)
    {
        _exc = exc;
        _handled = false;
    }
}
#endregion
}
