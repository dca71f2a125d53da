/*
 * Edits one of five server schedules (content update, statistics upload, file audit,
 * shutdown/restart or server command), chosen by the ScheduleType passed to the constructor, which
 * shows, hides and places the groups that type needs. On Load the form calls
 * SubMain.Settings.Populate_Form_Data with the matching tab type, and OK passes the same tab type
 * to Save_Form_Data, closing only when no error text comes back. Each weekday's time is held
 * twice: in a visible DateTimePicker and in a pair of hidden hour and minute labels. The hidden
 * numDelta and lblMaxUpdate_Val mirror the interval and the maximum update time in the same way.
 * Most handlers use SubMain.Settings.IsPopulating to pick a direction: while it is set, hidden
 * values drive the visible controls, and otherwise edits flow the other way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using CS_Utility_Lib;

namespace KW_ConfigTools {
    /// <summary>
    /// Holds one SchedType for its whole life; the constructor, Load, OK and the radio handler each
    /// switch on it and throw on a value outside the five members.
    /// </summary>
    internal class FormServerSched : Form {
        /// <summary>
        /// Values are fixed at 0 through 4; an int cast to this type outside that range reaches the
        /// default branches and throws.
        /// </summary>
        internal enum ScheduleType {
            ContentUpdate = 0,
            StatsUpload = 1,
            FileAudit = 2,
            Shutdown = 3,
            ServerCmd = 4
        }

        /// <summary>
        /// Clone of the current culture's format with ShortTimePattern set to "H:m", used only as
        /// the provider when hidden hour and minute label text is parsed back into a picker value.
        /// </summary>
        private DateTimeFormatInfo DateFormat;
        /// <summary>
        /// Set once in the constructor; it decides the layout, which settings tab is loaded and
        /// saved, and how the radio buttons behave.
        /// </summary>
        private FormServerSched.ScheduleType SchedType;

        private GroupBox grpSchedule;
        /// <summary>
        /// Each weekday pairs a checkbox with a picker; the pickers start disabled, so a day's time
        /// can only be edited once its box is checked.
        /// </summary>
        private DateTimePicker dtSun;
        private CheckBox chkSun;
        private DateTimePicker dtMon;
        private CheckBox chkMon;
        private DateTimePicker dtTues;
        private CheckBox chkTues;
        private DateTimePicker dtWed;
        private CheckBox chkWed;
        private DateTimePicker dtThurs;
        private CheckBox chkThurs;
        private DateTimePicker dtFri;
        private CheckBox chkFri;
        private DateTimePicker dtSat;
        private CheckBox chkSat;
        /// <summary>
        /// Hidden hour labels, paired with the minute labels below; they hold a picker's hour and
        /// minute as plain integers, for example 7 and 5 for 7:05, and start at "0".
        /// </summary>
        private Label lblSunH;
        private Label lblMonH;
        private Label lblTuesH;
        private Label lblWedH;
        private Label lblThursH;
        private Label lblFriH;
        private Label lblSatH;
        private Label lblSunM;
        private Label lblMonM;
        private Label lblTuesM;
        private Label lblWedM;
        private Label lblThursM;
        private Label lblFriM;
        private Label lblSatM;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox grpDB;
        /// <summary>
        /// Filtered to .mdb files and opened from btnOpen_Click for the statistics database field.
        /// </summary>
        private OpenFileDialog opnDB;
        private CheckBox chkCompactStatsDB;
        private Label lblStatsDB;
        private TextBox txtStatsDB;
        private Button btnOpenStats;
        private GroupBox grpUpdateSettings;
        /// <summary>
        /// Opened from btnOpen_Click to pick the update root folder.
        /// </summary>
        private FolderBrowserDialog fldrSelect;
        private Button btnUpdateRoot;
        private TextBox txtUpdateRoot;
        private Label lblUpdateRoot;
        private TextBox txtUpdateURL;
        private Label lblUpdateURL;
        private Label lblMaxUpdate;
        private NumericUpDown numMaxUpdate;
        /// <summary>
        /// Hidden mirror of numMaxUpdate in seconds: the spinner's minutes times 60, so the default
        /// of 60 minutes shows here as 3600.
        /// </summary>
        private Label lblMaxUpdate_Val;
        private GroupBox grpDaily;
        private GroupBox grpInterval;
        private RadioButton radDaily;
        private RadioButton radInterval;
        /// <summary>
        /// Hidden spinner carrying the schedule as one number of minutes: 0 means daily, and 10 or
        /// more means an interval of that many minutes, up to 20160, which is 14 days.
        /// </summary>
        private NumericUpDown numDelta;
        /// <summary>
        /// Visible interval in minutes, 10 to 20160 in steps of 5 with a default of 30; user edits
        /// are copied into numDelta.
        /// </summary>
        private NumericUpDown numInterval;
        private Label lblInterval;
        private System.ComponentModel.Container components = null;
        private CheckBox chkEndSessionComm;
        private GroupBox grpShutdownSettings;
        private Label lblShutdownMode;
        /// <summary>
        /// Drop-down list only; it is filled in the constructor for the Shutdown type and stays
        /// empty for the other types.
        /// </summary>
        private ComboBox ddlShutdownMode;
        private Label lblRandomness;
        /// <summary>
        /// Ranges from 0 to 60 minutes with a default of 15; its Tag holds the last loaded value,
        /// starting as the string "15", which btnOK_Click compares against.
        /// </summary>
        private NumericUpDown numRandomness;
        private GroupBox grpScreenshot;
        private NumericUpDown numScreenshotScale;
        private Label lblScreenshotScale;
        /// <summary>
        /// Shown only for StatsUpload; it enables or disables grpDB.
        /// </summary>
        private CheckBox chkEnable_Stats;

        /// <summary>
        /// InitializeComponent must run before the switch because every branch moves, resizes or
        /// hides controls it creates.
        /// </summary>
        internal FormServerSched(FormServerSched.ScheduleType type) {
            //Required for Windows Form Designer support
            InitializeComponent();

            //Add any constructor code after InitializeComponent call
            SchedType = type;

            // Each branch sets the title, fills the $text$ placeholder in the schedule caption
            // (for example "$text$ Schedule" becomes "File Audit Schedule"), resizes the form and
            // shows only the groups that type uses.
            switch (SchedType) {
                case FormServerSched.ScheduleType.ContentUpdate: {
                        Text = "Content Update Settings";
                        grpSchedule.Text = grpSchedule.Text.Replace("$text$", "Content Update");
                        grpDB.Visible = false;
                        chkEnable_Stats.Visible = false;
                        grpUpdateSettings.Visible = true;
                        // Placed at y 265, six pixels below the schedule group's bottom edge at 8
                        // + 251.
                        grpUpdateSettings.Location = new Point(8, 265);
                        Size = new Size(596, 444);

                        // Content updates use the randomness spinner and the daily or interval
                        // choice, but not session-end communication.
                        chkEndSessionComm.Visible = false;
                        lblRandomness.Visible = true;
                        numRandomness.Visible = true;
                        radDaily.Visible = true;
                        radInterval.Visible = true;
                        grpInterval.Visible = true;
                        grpSchedule.Size = new Size(576, 251);
                        grpDaily.Location = new Point(8, 40);
                        grpShutdownSettings.Visible = false;
                        grpScreenshot.Visible = false;
                        break;
                    }

                case FormServerSched.ScheduleType.StatsUpload: {
                        Text = "Statistics Upload Settings";
                        grpSchedule.Text = grpSchedule.Text.Replace("$text$", "Stats Upload");
                        grpDB.Visible = true;
                        chkEnable_Stats.Visible = true;
                        grpUpdateSettings.Visible = false;
                        // The database group takes the same y 265 slot that the update settings
                        // use for content updates.
                        grpDB.Location = new Point(8, 265);
                        Size = new Size(596, 415);

                        chkEndSessionComm.Visible = true;
                        lblRandomness.Visible = false;
                        numRandomness.Visible = false;
                        radDaily.Visible = true;
                        radInterval.Visible = true;
                        grpInterval.Visible = true;
                        grpSchedule.Size = new Size(576, 251);
                        grpDaily.Location = new Point(8, 40);
                        grpShutdownSettings.Visible = false;
                        grpScreenshot.Visible = false;

                        // Querying the OS version can throw; any failure is logged and leaves the
                        // option disabled and unchecked, the same state as on a terminal server.
                        try {
                            // if we're on a TS server, jack this off
                            CS_Utility_Lib.Win32.OSVersion vers = new CS_Utility_Lib.Win32.OSVersion();
                            if (vers.Terminal_Server == CS_Utility_Lib.Win32.OSVersion.Terminal_Server_Type.Present) {
                                chkEndSessionComm.Enabled = false;
                                chkEndSessionComm.Checked = false;
                            }
                        } catch (Exception e) {
                            Utils.LogEvent("Northwind Settings Utility", "An error occurred while setting state for EndSessionComm.\r\nDetails:\r\n" + e.ToString(), EventLogEntryType.Error);
                            chkEndSessionComm.Enabled = false;
                            chkEndSessionComm.Checked = false;
                        }
                        break;
                    }

                // File audits have only a daily schedule: the radio buttons and interval group are
                // hidden, the schedule group shrinks to 178 pixels, and the daily group moves up
                // to y 20, where the radio row would be.
                case FormServerSched.ScheduleType.FileAudit: {
                        Text = "File Audit Settings";
                        grpSchedule.Text = grpSchedule.Text.Replace("$text$", "File Audit");
                        grpDB.Visible = false;
                        chkEnable_Stats.Visible = false;
                        grpUpdateSettings.Visible = false;
                        Size = new Size(596, 255);

                        chkEndSessionComm.Visible = false;
                        lblRandomness.Visible = false;
                        numRandomness.Visible = false;
                        radDaily.Visible = false;
                        radInterval.Visible = false;
                        grpInterval.Visible = false;
                        grpSchedule.Size = new Size(576, 178);
                        grpDaily.Location = new Point(8, 20);
                        grpShutdownSettings.Visible = false;
                        grpScreenshot.Visible = false;
                        break;
                    }

                // The shutdown group goes at the top, at y 8, so the schedule group moves down
                // below it: with the 45-pixel group this gives 14 + 45 = 59.
                case FormServerSched.ScheduleType.Shutdown: {
                        Text = "Scheduled Shutdown/Restart Settings";
                        grpSchedule.Text = grpSchedule.Text.Replace("$text$", "Shutdown");
                        grpDB.Visible = false;
                        chkEnable_Stats.Visible = false;
                        grpUpdateSettings.Visible = false;
                        Size = new Size(596, 375);

                        chkEndSessionComm.Visible = false;
                        lblRandomness.Visible = true;
                        numRandomness.Visible = true;
                        radDaily.Visible = true;
                        radInterval.Visible = true;
                        grpInterval.Visible = true;
                        grpSchedule.Size = new Size(576, 251);
                        grpSchedule.Location = new Point(8, 14 + grpShutdownSettings.Height);
                        grpDaily.Location = new Point(8, 40);
                        grpShutdownSettings.Visible = true;
                        grpShutdownSettings.Location = new Point(8, 8);
                        ddlShutdownMode.Items.Clear();
                        // Index 0 must stay "Disabled", because
                        // ddlShutdownMode_SelectedIndexChanged disables the whole schedule group
                        // at that index.
                        ddlShutdownMode.Items.AddRange(new string[] { "Disabled", "Restart " + SubMain.Display_Name, "Reboot Kiosk", "Shutdown Kiosk" });
                        grpScreenshot.Visible= false;
                        break;
                    }

                // Server commands add the screenshot scale group below the schedule, in the y 265
                // slot.
                case FormServerSched.ScheduleType.ServerCmd: {
                        Text = "Server Command Schedule";
                        grpSchedule.Text = grpSchedule.Text.Replace("$text$", "Command");
                        grpDB.Visible = false;
                        chkEnable_Stats.Visible = false;
                        grpUpdateSettings.Visible = false;
                        Size = new Size(596, 375);

                        chkEndSessionComm.Visible = false;
                        lblRandomness.Visible = true;
                        numRandomness.Visible = true;
                        radDaily.Visible = true;
                        radInterval.Visible = true;
                        grpInterval.Visible = true;
                        grpSchedule.Size = new Size(576, 251);
                        grpDaily.Location = new Point(8, 40);
                        grpShutdownSettings.Visible = false;
                        grpScreenshot.Visible = true;
                        grpScreenshot.Location = new Point(8, 265);
                        break;
                    }

                // Unknown values throw before any date format is set up.
                default:
                    throw new Exception("Unrecognized schedule type.");
            }

            // The pickers display times in the user's own short time pattern, replacing the "h:mm
            // tt" format they start with; the "H:m" copy is kept only for parsing the labels.
            DateFormat = (DateTimeFormatInfo)DateTimeFormatInfo.CurrentInfo.Clone();
            DateFormat.ShortTimePattern = "H:m";
            dtSun.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            dtMon.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            dtTues.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            dtWed.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            dtThurs.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            dtFri.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            dtSat.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
        }

        //Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            // Components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        // NOTE: The following procedure is required by the Windows Form Designer
        private void InitializeComponent()
        {
            this.grpSchedule = new System.Windows.Forms.GroupBox();
            this.lblRandomness = new System.Windows.Forms.Label();
            this.numRandomness = new System.Windows.Forms.NumericUpDown();
            this.chkEndSessionComm = new System.Windows.Forms.CheckBox();
            this.numDelta = new System.Windows.Forms.NumericUpDown();
            this.radInterval = new System.Windows.Forms.RadioButton();
            this.radDaily = new System.Windows.Forms.RadioButton();
            this.grpInterval = new System.Windows.Forms.GroupBox();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.lblInterval = new System.Windows.Forms.Label();
            this.grpDaily = new System.Windows.Forms.GroupBox();
            this.chkSun = new System.Windows.Forms.CheckBox();
            this.lblSatM = new System.Windows.Forms.Label();
            this.dtSun = new System.Windows.Forms.DateTimePicker();
            this.lblFriM = new System.Windows.Forms.Label();
            this.chkMon = new System.Windows.Forms.CheckBox();
            this.lblThursM = new System.Windows.Forms.Label();
            this.dtMon = new System.Windows.Forms.DateTimePicker();
            this.lblWedM = new System.Windows.Forms.Label();
            this.chkTues = new System.Windows.Forms.CheckBox();
            this.lblTuesM = new System.Windows.Forms.Label();
            this.dtTues = new System.Windows.Forms.DateTimePicker();
            this.lblMonM = new System.Windows.Forms.Label();
            this.chkWed = new System.Windows.Forms.CheckBox();
            this.lblSunM = new System.Windows.Forms.Label();
            this.dtWed = new System.Windows.Forms.DateTimePicker();
            this.lblSatH = new System.Windows.Forms.Label();
            this.chkThurs = new System.Windows.Forms.CheckBox();
            this.lblFriH = new System.Windows.Forms.Label();
            this.dtThurs = new System.Windows.Forms.DateTimePicker();
            this.lblThursH = new System.Windows.Forms.Label();
            this.chkFri = new System.Windows.Forms.CheckBox();
            this.lblWedH = new System.Windows.Forms.Label();
            this.dtFri = new System.Windows.Forms.DateTimePicker();
            this.lblTuesH = new System.Windows.Forms.Label();
            this.chkSat = new System.Windows.Forms.CheckBox();
            this.lblMonH = new System.Windows.Forms.Label();
            this.dtSat = new System.Windows.Forms.DateTimePicker();
            this.lblSunH = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpDB = new System.Windows.Forms.GroupBox();
            this.chkEnable_Stats = new System.Windows.Forms.CheckBox();
            this.btnOpenStats = new System.Windows.Forms.Button();
            this.txtStatsDB = new System.Windows.Forms.TextBox();
            this.lblStatsDB = new System.Windows.Forms.Label();
            this.chkCompactStatsDB = new System.Windows.Forms.CheckBox();
            this.opnDB = new System.Windows.Forms.OpenFileDialog();
            this.grpUpdateSettings = new System.Windows.Forms.GroupBox();
            this.lblMaxUpdate_Val = new System.Windows.Forms.Label();
            this.numMaxUpdate = new System.Windows.Forms.NumericUpDown();
            this.lblMaxUpdate = new System.Windows.Forms.Label();
            this.txtUpdateURL = new System.Windows.Forms.TextBox();
            this.lblUpdateURL = new System.Windows.Forms.Label();
            this.btnUpdateRoot = new System.Windows.Forms.Button();
            this.txtUpdateRoot = new System.Windows.Forms.TextBox();
            this.lblUpdateRoot = new System.Windows.Forms.Label();
            this.fldrSelect = new System.Windows.Forms.FolderBrowserDialog();
            this.grpShutdownSettings = new System.Windows.Forms.GroupBox();
            this.ddlShutdownMode = new System.Windows.Forms.ComboBox();
            this.lblShutdownMode = new System.Windows.Forms.Label();
            this.grpScreenshot = new System.Windows.Forms.GroupBox();
            this.numScreenshotScale = new System.Windows.Forms.NumericUpDown();
            this.lblScreenshotScale = new System.Windows.Forms.Label();
            this.grpSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRandomness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelta)).BeginInit();
            this.grpInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            this.grpDaily.SuspendLayout();
            this.grpDB.SuspendLayout();
            this.grpUpdateSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxUpdate)).BeginInit();
            this.grpShutdownSettings.SuspendLayout();
            this.grpScreenshot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numScreenshotScale)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSchedule
            // 
            this.grpSchedule.Controls.Add(this.lblRandomness);
            this.grpSchedule.Controls.Add(this.numRandomness);
            this.grpSchedule.Controls.Add(this.chkEndSessionComm);
            this.grpSchedule.Controls.Add(this.numDelta);
            this.grpSchedule.Controls.Add(this.radInterval);
            this.grpSchedule.Controls.Add(this.radDaily);
            this.grpSchedule.Controls.Add(this.grpInterval);
            this.grpSchedule.Controls.Add(this.grpDaily);
            this.grpSchedule.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpSchedule.Location = new System.Drawing.Point(8, 8);
            this.grpSchedule.Name = "grpSchedule";
            this.grpSchedule.Size = new System.Drawing.Size(576, 251);
            this.grpSchedule.TabIndex = 0;
            this.grpSchedule.TabStop = false;
            this.grpSchedule.Text = "$text$ Schedule";
            // 
            // lblRandomness
            // 
            this.lblRandomness.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblRandomness.Location = new System.Drawing.Point(324, 19);
            this.lblRandomness.Name = "lblRandomness";
            this.lblRandomness.Size = new System.Drawing.Size(188, 23);
            this.lblRandomness.TabIndex = 5;
            this.lblRandomness.Text = "Max Random Offset (minutes):";
            this.lblRandomness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numRandomness
            // 
            this.numRandomness.Location = new System.Drawing.Point(512, 20);
            this.numRandomness.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numRandomness.Name = "numRandomness";
            this.numRandomness.Size = new System.Drawing.Size(56, 21);
            this.numRandomness.TabIndex = 6;
            this.numRandomness.Tag = "15";
            this.numRandomness.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numRandomness.ValueChanged += new System.EventHandler(this.numRandomness_ValueChanged);
            // 
            // chkEndSessionComm
            // 
            this.chkEndSessionComm.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkEndSessionComm.Location = new System.Drawing.Point(306, 18);
            this.chkEndSessionComm.Name = "chkEndSessionComm";
            this.chkEndSessionComm.Size = new System.Drawing.Size(246, 24);
            this.chkEndSessionComm.TabIndex = 33;
            this.chkEndSessionComm.Text = "Enable Session End Communication";
            // 
            // numDelta
            // 
            this.numDelta.Location = new System.Drawing.Point(535, 19);
            this.numDelta.Maximum = new decimal(new int[] {
            20160,
            0,
            0,
            0});
            this.numDelta.Name = "numDelta";
            this.numDelta.Size = new System.Drawing.Size(33, 21);
            this.numDelta.TabIndex = 32;
            this.numDelta.Visible = false;
            this.numDelta.ValueChanged += new System.EventHandler(this.numDelta_ValueChanged);
            // 
            // radInterval
            // 
            this.radInterval.AutoSize = true;
            this.radInterval.Font = new System.Drawing.Font("Arial", 9.75F);
            this.radInterval.Location = new System.Drawing.Point(154, 20);
            this.radInterval.Name = "radInterval";
            this.radInterval.Size = new System.Drawing.Size(151, 20);
            this.radInterval.TabIndex = 31;
            this.radInterval.TabStop = true;
            this.radInterval.Text = "Use Interval Schedule";
            this.radInterval.UseVisualStyleBackColor = true;
            this.radInterval.CheckedChanged += new System.EventHandler(this.radSchedule_CheckedChanged);
            // 
            // radDaily
            // 
            this.radDaily.AutoSize = true;
            this.radDaily.Checked = true;
            this.radDaily.Font = new System.Drawing.Font("Arial", 9.75F);
            this.radDaily.Location = new System.Drawing.Point(8, 20);
            this.radDaily.Name = "radDaily";
            this.radDaily.Size = new System.Drawing.Size(140, 20);
            this.radDaily.TabIndex = 30;
            this.radDaily.TabStop = true;
            this.radDaily.Text = "Use Daily Schedule";
            this.radDaily.UseVisualStyleBackColor = true;
            this.radDaily.CheckedChanged += new System.EventHandler(this.radSchedule_CheckedChanged);
            // 
            // grpInterval
            // 
            this.grpInterval.Controls.Add(this.numInterval);
            this.grpInterval.Controls.Add(this.lblInterval);
            this.grpInterval.Enabled = false;
            this.grpInterval.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.grpInterval.Location = new System.Drawing.Point(8, 195);
            this.grpInterval.Name = "grpInterval";
            this.grpInterval.Size = new System.Drawing.Size(560, 47);
            this.grpInterval.TabIndex = 29;
            this.grpInterval.TabStop = false;
            this.grpInterval.Text = "Interval Schedule";
            // 
            // numInterval
            // 
            this.numInterval.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numInterval.Location = new System.Drawing.Point(120, 17);
            this.numInterval.Maximum = new decimal(new int[] {
            20160,
            0,
            0,
            0});
            this.numInterval.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(56, 20);
            this.numInterval.TabIndex = 4;
            this.numInterval.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numInterval.ValueChanged += new System.EventHandler(this.numInterval_ValueChanged);
            // 
            // lblInterval
            // 
            this.lblInterval.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInterval.Location = new System.Drawing.Point(6, 17);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(122, 23);
            this.lblInterval.TabIndex = 3;
            this.lblInterval.Text = "Interval (minutes):";
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpDaily
            // 
            this.grpDaily.Controls.Add(this.chkSun);
            this.grpDaily.Controls.Add(this.lblSatM);
            this.grpDaily.Controls.Add(this.dtSun);
            this.grpDaily.Controls.Add(this.lblFriM);
            this.grpDaily.Controls.Add(this.chkMon);
            this.grpDaily.Controls.Add(this.lblThursM);
            this.grpDaily.Controls.Add(this.dtMon);
            this.grpDaily.Controls.Add(this.lblWedM);
            this.grpDaily.Controls.Add(this.chkTues);
            this.grpDaily.Controls.Add(this.lblTuesM);
            this.grpDaily.Controls.Add(this.dtTues);
            this.grpDaily.Controls.Add(this.lblMonM);
            this.grpDaily.Controls.Add(this.chkWed);
            this.grpDaily.Controls.Add(this.lblSunM);
            this.grpDaily.Controls.Add(this.dtWed);
            this.grpDaily.Controls.Add(this.lblSatH);
            this.grpDaily.Controls.Add(this.chkThurs);
            this.grpDaily.Controls.Add(this.lblFriH);
            this.grpDaily.Controls.Add(this.dtThurs);
            this.grpDaily.Controls.Add(this.lblThursH);
            this.grpDaily.Controls.Add(this.chkFri);
            this.grpDaily.Controls.Add(this.lblWedH);
            this.grpDaily.Controls.Add(this.dtFri);
            this.grpDaily.Controls.Add(this.lblTuesH);
            this.grpDaily.Controls.Add(this.chkSat);
            this.grpDaily.Controls.Add(this.lblMonH);
            this.grpDaily.Controls.Add(this.dtSat);
            this.grpDaily.Controls.Add(this.lblSunH);
            this.grpDaily.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.grpDaily.Location = new System.Drawing.Point(8, 40);
            this.grpDaily.Name = "grpDaily";
            this.grpDaily.Size = new System.Drawing.Size(560, 149);
            this.grpDaily.TabIndex = 28;
            this.grpDaily.TabStop = false;
            this.grpDaily.Text = "Daily Schedule";
            // 
            // chkSun
            // 
            this.chkSun.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkSun.Location = new System.Drawing.Point(6, 19);
            this.chkSun.Name = "chkSun";
            this.chkSun.Size = new System.Drawing.Size(96, 24);
            this.chkSun.TabIndex = 0;
            this.chkSun.Text = "Sunday";
            this.chkSun.CheckedChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblSatM
            // 
            this.lblSatM.AutoSize = true;
            this.lblSatM.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblSatM.Location = new System.Drawing.Point(430, 91);
            this.lblSatM.Name = "lblSatM";
            this.lblSatM.Size = new System.Drawing.Size(13, 14);
            this.lblSatM.TabIndex = 27;
            this.lblSatM.Text = "0";
            this.lblSatM.Visible = false;
            this.lblSatM.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // dtSun
            // 
            this.dtSun.CustomFormat = "h:mm tt";
            this.dtSun.Enabled = false;
            this.dtSun.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSun.Location = new System.Drawing.Point(102, 19);
            this.dtSun.Name = "dtSun";
            this.dtSun.ShowUpDown = true;
            this.dtSun.Size = new System.Drawing.Size(80, 20);
            this.dtSun.TabIndex = 1;
            this.dtSun.Value = new System.DateTime(2006, 6, 12, 0, 0, 0, 0);
            this.dtSun.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblFriM
            // 
            this.lblFriM.AutoSize = true;
            this.lblFriM.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblFriM.Location = new System.Drawing.Point(430, 51);
            this.lblFriM.Name = "lblFriM";
            this.lblFriM.Size = new System.Drawing.Size(13, 14);
            this.lblFriM.TabIndex = 26;
            this.lblFriM.Text = "0";
            this.lblFriM.Visible = false;
            this.lblFriM.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // chkMon
            // 
            this.chkMon.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkMon.Location = new System.Drawing.Point(6, 51);
            this.chkMon.Name = "chkMon";
            this.chkMon.Size = new System.Drawing.Size(96, 24);
            this.chkMon.TabIndex = 2;
            this.chkMon.Text = "Monday";
            this.chkMon.CheckedChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblThursM
            // 
            this.lblThursM.AutoSize = true;
            this.lblThursM.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblThursM.Location = new System.Drawing.Point(430, 19);
            this.lblThursM.Name = "lblThursM";
            this.lblThursM.Size = new System.Drawing.Size(13, 14);
            this.lblThursM.TabIndex = 25;
            this.lblThursM.Text = "0";
            this.lblThursM.Visible = false;
            this.lblThursM.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // dtMon
            // 
            this.dtMon.CustomFormat = "h:mm tt";
            this.dtMon.Enabled = false;
            this.dtMon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMon.Location = new System.Drawing.Point(102, 51);
            this.dtMon.Name = "dtMon";
            this.dtMon.ShowUpDown = true;
            this.dtMon.Size = new System.Drawing.Size(80, 20);
            this.dtMon.TabIndex = 3;
            this.dtMon.Value = new System.DateTime(2006, 6, 12, 0, 0, 0, 0);
            this.dtMon.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblWedM
            // 
            this.lblWedM.AutoSize = true;
            this.lblWedM.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblWedM.Location = new System.Drawing.Point(206, 115);
            this.lblWedM.Name = "lblWedM";
            this.lblWedM.Size = new System.Drawing.Size(13, 14);
            this.lblWedM.TabIndex = 24;
            this.lblWedM.Text = "0";
            this.lblWedM.Visible = false;
            this.lblWedM.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // chkTues
            // 
            this.chkTues.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkTues.Location = new System.Drawing.Point(6, 83);
            this.chkTues.Name = "chkTues";
            this.chkTues.Size = new System.Drawing.Size(96, 24);
            this.chkTues.TabIndex = 4;
            this.chkTues.Text = "Tuesday";
            this.chkTues.CheckedChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblTuesM
            // 
            this.lblTuesM.AutoSize = true;
            this.lblTuesM.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblTuesM.Location = new System.Drawing.Point(206, 83);
            this.lblTuesM.Name = "lblTuesM";
            this.lblTuesM.Size = new System.Drawing.Size(13, 14);
            this.lblTuesM.TabIndex = 23;
            this.lblTuesM.Text = "0";
            this.lblTuesM.Visible = false;
            this.lblTuesM.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // dtTues
            // 
            this.dtTues.CustomFormat = "h:mm tt";
            this.dtTues.Enabled = false;
            this.dtTues.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTues.Location = new System.Drawing.Point(102, 83);
            this.dtTues.Name = "dtTues";
            this.dtTues.ShowUpDown = true;
            this.dtTues.Size = new System.Drawing.Size(80, 20);
            this.dtTues.TabIndex = 5;
            this.dtTues.Value = new System.DateTime(2006, 6, 12, 0, 0, 0, 0);
            this.dtTues.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblMonM
            // 
            this.lblMonM.AutoSize = true;
            this.lblMonM.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblMonM.Location = new System.Drawing.Point(206, 51);
            this.lblMonM.Name = "lblMonM";
            this.lblMonM.Size = new System.Drawing.Size(13, 14);
            this.lblMonM.TabIndex = 22;
            this.lblMonM.Text = "0";
            this.lblMonM.Visible = false;
            this.lblMonM.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // chkWed
            // 
            this.chkWed.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkWed.Location = new System.Drawing.Point(6, 115);
            this.chkWed.Name = "chkWed";
            this.chkWed.Size = new System.Drawing.Size(96, 24);
            this.chkWed.TabIndex = 6;
            this.chkWed.Text = "Wednesday";
            this.chkWed.CheckedChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblSunM
            // 
            this.lblSunM.AutoSize = true;
            this.lblSunM.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblSunM.Location = new System.Drawing.Point(206, 19);
            this.lblSunM.Name = "lblSunM";
            this.lblSunM.Size = new System.Drawing.Size(13, 14);
            this.lblSunM.TabIndex = 21;
            this.lblSunM.Text = "0";
            this.lblSunM.Visible = false;
            this.lblSunM.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // dtWed
            // 
            this.dtWed.CustomFormat = "h:mm tt";
            this.dtWed.Enabled = false;
            this.dtWed.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtWed.Location = new System.Drawing.Point(102, 115);
            this.dtWed.Name = "dtWed";
            this.dtWed.ShowUpDown = true;
            this.dtWed.Size = new System.Drawing.Size(80, 20);
            this.dtWed.TabIndex = 7;
            this.dtWed.Value = new System.DateTime(2006, 6, 12, 0, 0, 0, 0);
            this.dtWed.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblSatH
            // 
            this.lblSatH.AutoSize = true;
            this.lblSatH.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblSatH.Location = new System.Drawing.Point(406, 91);
            this.lblSatH.Name = "lblSatH";
            this.lblSatH.Size = new System.Drawing.Size(13, 14);
            this.lblSatH.TabIndex = 20;
            this.lblSatH.Text = "0";
            this.lblSatH.Visible = false;
            this.lblSatH.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // chkThurs
            // 
            this.chkThurs.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkThurs.Location = new System.Drawing.Point(230, 19);
            this.chkThurs.Name = "chkThurs";
            this.chkThurs.Size = new System.Drawing.Size(96, 24);
            this.chkThurs.TabIndex = 8;
            this.chkThurs.Text = "Thursday";
            this.chkThurs.CheckedChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblFriH
            // 
            this.lblFriH.AutoSize = true;
            this.lblFriH.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblFriH.Location = new System.Drawing.Point(406, 51);
            this.lblFriH.Name = "lblFriH";
            this.lblFriH.Size = new System.Drawing.Size(13, 14);
            this.lblFriH.TabIndex = 19;
            this.lblFriH.Text = "0";
            this.lblFriH.Visible = false;
            this.lblFriH.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // dtThurs
            // 
            this.dtThurs.CustomFormat = "h:mm tt";
            this.dtThurs.Enabled = false;
            this.dtThurs.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtThurs.Location = new System.Drawing.Point(326, 19);
            this.dtThurs.Name = "dtThurs";
            this.dtThurs.ShowUpDown = true;
            this.dtThurs.Size = new System.Drawing.Size(80, 20);
            this.dtThurs.TabIndex = 9;
            this.dtThurs.Value = new System.DateTime(2006, 6, 12, 0, 0, 0, 0);
            this.dtThurs.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblThursH
            // 
            this.lblThursH.AutoSize = true;
            this.lblThursH.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblThursH.Location = new System.Drawing.Point(406, 19);
            this.lblThursH.Name = "lblThursH";
            this.lblThursH.Size = new System.Drawing.Size(13, 14);
            this.lblThursH.TabIndex = 18;
            this.lblThursH.Text = "0";
            this.lblThursH.Visible = false;
            this.lblThursH.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // chkFri
            // 
            this.chkFri.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkFri.Location = new System.Drawing.Point(230, 51);
            this.chkFri.Name = "chkFri";
            this.chkFri.Size = new System.Drawing.Size(96, 24);
            this.chkFri.TabIndex = 10;
            this.chkFri.Text = "Friday";
            this.chkFri.CheckedChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblWedH
            // 
            this.lblWedH.AutoSize = true;
            this.lblWedH.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblWedH.Location = new System.Drawing.Point(182, 115);
            this.lblWedH.Name = "lblWedH";
            this.lblWedH.Size = new System.Drawing.Size(13, 14);
            this.lblWedH.TabIndex = 17;
            this.lblWedH.Text = "0";
            this.lblWedH.Visible = false;
            this.lblWedH.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // dtFri
            // 
            this.dtFri.CustomFormat = "h:mm tt";
            this.dtFri.Enabled = false;
            this.dtFri.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFri.Location = new System.Drawing.Point(326, 51);
            this.dtFri.Name = "dtFri";
            this.dtFri.ShowUpDown = true;
            this.dtFri.Size = new System.Drawing.Size(80, 20);
            this.dtFri.TabIndex = 11;
            this.dtFri.Value = new System.DateTime(2006, 6, 12, 0, 0, 0, 0);
            this.dtFri.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblTuesH
            // 
            this.lblTuesH.AutoSize = true;
            this.lblTuesH.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblTuesH.Location = new System.Drawing.Point(182, 83);
            this.lblTuesH.Name = "lblTuesH";
            this.lblTuesH.Size = new System.Drawing.Size(13, 14);
            this.lblTuesH.TabIndex = 16;
            this.lblTuesH.Text = "0";
            this.lblTuesH.Visible = false;
            this.lblTuesH.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // chkSat
            // 
            this.chkSat.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkSat.Location = new System.Drawing.Point(230, 83);
            this.chkSat.Name = "chkSat";
            this.chkSat.Size = new System.Drawing.Size(96, 24);
            this.chkSat.TabIndex = 12;
            this.chkSat.Text = "Saturday";
            this.chkSat.CheckedChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblMonH
            // 
            this.lblMonH.AutoSize = true;
            this.lblMonH.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblMonH.Location = new System.Drawing.Point(182, 51);
            this.lblMonH.Name = "lblMonH";
            this.lblMonH.Size = new System.Drawing.Size(13, 14);
            this.lblMonH.TabIndex = 15;
            this.lblMonH.Text = "0";
            this.lblMonH.Visible = false;
            this.lblMonH.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // dtSat
            // 
            this.dtSat.CustomFormat = "h:mm tt";
            this.dtSat.Enabled = false;
            this.dtSat.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSat.Location = new System.Drawing.Point(326, 83);
            this.dtSat.Name = "dtSat";
            this.dtSat.ShowUpDown = true;
            this.dtSat.Size = new System.Drawing.Size(80, 20);
            this.dtSat.TabIndex = 13;
            this.dtSat.Value = new System.DateTime(2006, 6, 12, 0, 0, 0, 0);
            this.dtSat.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // lblSunH
            // 
            this.lblSunH.AutoSize = true;
            this.lblSunH.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblSunH.Location = new System.Drawing.Point(182, 19);
            this.lblSunH.Name = "lblSunH";
            this.lblSunH.Size = new System.Drawing.Size(13, 14);
            this.lblSunH.TabIndex = 14;
            this.lblSunH.Text = "0";
            this.lblSunH.Visible = false;
            this.lblSunH.TextChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnOK.Location = new System.Drawing.Point(464, 609);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnCancel.Location = new System.Drawing.Point(528, 609);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpDB
            // 
            this.grpDB.Controls.Add(this.btnOpenStats);
            this.grpDB.Controls.Add(this.txtStatsDB);
            this.grpDB.Controls.Add(this.lblStatsDB);
            this.grpDB.Controls.Add(this.chkCompactStatsDB);
            this.grpDB.Enabled = false;
            this.grpDB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpDB.Location = new System.Drawing.Point(8, 265);
            this.grpDB.Name = "grpDB";
            this.grpDB.Size = new System.Drawing.Size(576, 82);
            this.grpDB.TabIndex = 1;
            this.grpDB.TabStop = false;
            this.grpDB.Visible = false;
            // 
            // chkEnable_Stats
            // 
            this.chkEnable_Stats.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.chkEnable_Stats.Location = new System.Drawing.Point(14, 260);
            this.chkEnable_Stats.Name = "chkEnable_Stats";
            this.chkEnable_Stats.Size = new System.Drawing.Size(176, 24);
            this.chkEnable_Stats.TabIndex = 5;
            this.chkEnable_Stats.Text = "Enable Statistics Logging";
            this.chkEnable_Stats.Visible = false;
            this.chkEnable_Stats.CheckedChanged += new System.EventHandler(this.chkEnable_Stats_CheckedChanged);
            // 
            // btnOpenStats
            // 
            this.btnOpenStats.Location = new System.Drawing.Point(544, 22);
            this.btnOpenStats.Name = "btnOpenStats";
            this.btnOpenStats.Size = new System.Drawing.Size(24, 22);
            this.btnOpenStats.TabIndex = 2;
            this.btnOpenStats.Text = "...";
            this.btnOpenStats.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // txtStatsDB
            // 
            this.txtStatsDB.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtStatsDB.Location = new System.Drawing.Point(130, 22);
            this.txtStatsDB.Name = "txtStatsDB";
            this.txtStatsDB.Size = new System.Drawing.Size(414, 22);
            this.txtStatsDB.TabIndex = 1;
            // 
            // lblStatsDB
            // 
            this.lblStatsDB.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblStatsDB.Location = new System.Drawing.Point(8, 22);
            this.lblStatsDB.Name = "lblStatsDB";
            this.lblStatsDB.Size = new System.Drawing.Size(128, 23);
            this.lblStatsDB.TabIndex = 2;
            this.lblStatsDB.Text = "Statistics Database:";
            this.lblStatsDB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkCompactStatsDB
            // 
            this.chkCompactStatsDB.Checked = true;
            this.chkCompactStatsDB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCompactStatsDB.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkCompactStatsDB.Location = new System.Drawing.Point(8, 50);
            this.chkCompactStatsDB.Name = "chkCompactStatsDB";
            this.chkCompactStatsDB.Size = new System.Drawing.Size(208, 24);
            this.chkCompactStatsDB.TabIndex = 0;
            this.chkCompactStatsDB.Text = "Compact Database at Startup";
            // 
            // opnDB
            // 
            this.opnDB.DefaultExt = "xml";
            this.opnDB.Filter = "Access Database (*.mdb)|*.mdb";
            this.opnDB.Title = "Choose a Database";
            // 
            // grpUpdateSettings
            // 
            this.grpUpdateSettings.Controls.Add(this.lblMaxUpdate_Val);
            this.grpUpdateSettings.Controls.Add(this.numMaxUpdate);
            this.grpUpdateSettings.Controls.Add(this.lblMaxUpdate);
            this.grpUpdateSettings.Controls.Add(this.txtUpdateURL);
            this.grpUpdateSettings.Controls.Add(this.lblUpdateURL);
            this.grpUpdateSettings.Controls.Add(this.btnUpdateRoot);
            this.grpUpdateSettings.Controls.Add(this.txtUpdateRoot);
            this.grpUpdateSettings.Controls.Add(this.lblUpdateRoot);
            this.grpUpdateSettings.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpUpdateSettings.Location = new System.Drawing.Point(8, 379);
            this.grpUpdateSettings.Name = "grpUpdateSettings";
            this.grpUpdateSettings.Size = new System.Drawing.Size(576, 116);
            this.grpUpdateSettings.TabIndex = 1;
            this.grpUpdateSettings.TabStop = false;
            this.grpUpdateSettings.Text = "Update Settings";
            this.grpUpdateSettings.Visible = false;
            // 
            // lblMaxUpdate_Val
            // 
            this.lblMaxUpdate_Val.AutoSize = true;
            this.lblMaxUpdate_Val.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblMaxUpdate_Val.Location = new System.Drawing.Point(200, 80);
            this.lblMaxUpdate_Val.Name = "lblMaxUpdate_Val";
            this.lblMaxUpdate_Val.Size = new System.Drawing.Size(31, 14);
            this.lblMaxUpdate_Val.TabIndex = 24;
            this.lblMaxUpdate_Val.Text = "3600";
            this.lblMaxUpdate_Val.Visible = false;
            this.lblMaxUpdate_Val.TextChanged += new System.EventHandler(this.lblMaxUpdate_Val_TextChanged);
            // 
            // numMaxUpdate
            // 
            this.numMaxUpdate.Location = new System.Drawing.Point(152, 80);
            this.numMaxUpdate.Maximum = new decimal(new int[] {
            420,
            0,
            0,
            0});
            this.numMaxUpdate.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMaxUpdate.Name = "numMaxUpdate";
            this.numMaxUpdate.Size = new System.Drawing.Size(48, 21);
            this.numMaxUpdate.TabIndex = 3;
            this.numMaxUpdate.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numMaxUpdate.ValueChanged += new System.EventHandler(this.numMaxUpdate_ValueChanged);
            this.numMaxUpdate.Leave += new System.EventHandler(this.numMaxUpdate_ValueChanged);
            // 
            // lblMaxUpdate
            // 
            this.lblMaxUpdate.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblMaxUpdate.Location = new System.Drawing.Point(8, 80);
            this.lblMaxUpdate.Name = "lblMaxUpdate";
            this.lblMaxUpdate.Size = new System.Drawing.Size(152, 23);
            this.lblMaxUpdate.TabIndex = 10;
            this.lblMaxUpdate.Text = "Max Update Time (min):";
            this.lblMaxUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUpdateURL
            // 
            this.txtUpdateURL.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtUpdateURL.Location = new System.Drawing.Point(112, 24);
            this.txtUpdateURL.Name = "txtUpdateURL";
            this.txtUpdateURL.Size = new System.Drawing.Size(456, 22);
            this.txtUpdateURL.TabIndex = 0;
            // 
            // lblUpdateURL
            // 
            this.lblUpdateURL.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblUpdateURL.Location = new System.Drawing.Point(8, 24);
            this.lblUpdateURL.Name = "lblUpdateURL";
            this.lblUpdateURL.Size = new System.Drawing.Size(112, 23);
            this.lblUpdateURL.TabIndex = 8;
            this.lblUpdateURL.Text = "In-Progress URL:";
            this.lblUpdateURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnUpdateRoot
            // 
            this.btnUpdateRoot.Location = new System.Drawing.Point(544, 52);
            this.btnUpdateRoot.Name = "btnUpdateRoot";
            this.btnUpdateRoot.Size = new System.Drawing.Size(24, 22);
            this.btnUpdateRoot.TabIndex = 2;
            this.btnUpdateRoot.Text = "...";
            this.btnUpdateRoot.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // txtUpdateRoot
            // 
            this.txtUpdateRoot.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtUpdateRoot.Location = new System.Drawing.Point(88, 52);
            this.txtUpdateRoot.Name = "txtUpdateRoot";
            this.txtUpdateRoot.Size = new System.Drawing.Size(456, 22);
            this.txtUpdateRoot.TabIndex = 1;
            // 
            // lblUpdateRoot
            // 
            this.lblUpdateRoot.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblUpdateRoot.Location = new System.Drawing.Point(8, 52);
            this.lblUpdateRoot.Name = "lblUpdateRoot";
            this.lblUpdateRoot.Size = new System.Drawing.Size(88, 23);
            this.lblUpdateRoot.TabIndex = 5;
            this.lblUpdateRoot.Text = "Update Root:";
            this.lblUpdateRoot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fldrSelect
            // 
            this.fldrSelect.Description = "Select an Update Base Folder";
            // 
            // grpShutdownSettings
            // 
            this.grpShutdownSettings.Controls.Add(this.ddlShutdownMode);
            this.grpShutdownSettings.Controls.Add(this.lblShutdownMode);
            this.grpShutdownSettings.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpShutdownSettings.Location = new System.Drawing.Point(8, 501);
            this.grpShutdownSettings.Name = "grpShutdownSettings";
            this.grpShutdownSettings.Size = new System.Drawing.Size(576, 45);
            this.grpShutdownSettings.TabIndex = 5;
            this.grpShutdownSettings.TabStop = false;
            this.grpShutdownSettings.Text = "Shutdown Settings";
            this.grpShutdownSettings.Visible = false;
            // 
            // ddlShutdownMode
            // 
            this.ddlShutdownMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlShutdownMode.Location = new System.Drawing.Point(119, 15);
            this.ddlShutdownMode.Name = "ddlShutdownMode";
            this.ddlShutdownMode.Size = new System.Drawing.Size(167, 23);
            this.ddlShutdownMode.TabIndex = 4;
            this.ddlShutdownMode.SelectedIndexChanged += new System.EventHandler(this.ddlShutdownMode_SelectedIndexChanged);
            // 
            // lblShutdownMode
            // 
            this.lblShutdownMode.AutoSize = true;
            this.lblShutdownMode.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblShutdownMode.Location = new System.Drawing.Point(8, 18);
            this.lblShutdownMode.Name = "lblShutdownMode";
            this.lblShutdownMode.Size = new System.Drawing.Size(105, 16);
            this.lblShutdownMode.TabIndex = 3;
            this.lblShutdownMode.Text = "Shutdown Mode:";
            this.lblShutdownMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpScreenshot
            // 
            this.grpScreenshot.Controls.Add(this.numScreenshotScale);
            this.grpScreenshot.Controls.Add(this.lblScreenshotScale);
            this.grpScreenshot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpScreenshot.Location = new System.Drawing.Point(8, 552);
            this.grpScreenshot.Name = "grpScreenshot";
            this.grpScreenshot.Size = new System.Drawing.Size(576, 45);
            this.grpScreenshot.TabIndex = 6;
            this.grpScreenshot.TabStop = false;
            this.grpScreenshot.Text = "Screenshot Settings";
            this.grpScreenshot.Visible = false;
            // 
            // numScreenshotScale
            // 
            this.numScreenshotScale.Location = new System.Drawing.Point(138, 16);
            this.numScreenshotScale.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numScreenshotScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numScreenshotScale.Name = "numScreenshotScale";
            this.numScreenshotScale.Size = new System.Drawing.Size(40, 21);
            this.numScreenshotScale.TabIndex = 5;
            this.numScreenshotScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblScreenshotScale
            // 
            this.lblScreenshotScale.AutoSize = true;
            this.lblScreenshotScale.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblScreenshotScale.Location = new System.Drawing.Point(8, 18);
            this.lblScreenshotScale.Name = "lblScreenshotScale";
            this.lblScreenshotScale.Size = new System.Drawing.Size(130, 16);
            this.lblScreenshotScale.TabIndex = 3;
            this.lblScreenshotScale.Text = "Screenshot Scale: 1/";
            this.lblScreenshotScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormServerSched
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(590, 643);
            this.Controls.Add(this.chkEnable_Stats);
            this.Controls.Add(this.grpScreenshot);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpUpdateSettings);
            this.Controls.Add(this.grpDB);
            this.Controls.Add(this.grpSchedule);
            this.Controls.Add(this.grpShutdownSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormServerSched";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$text$";
            this.Load += new System.EventHandler(this.FormServerSched_Load);
            this.grpSchedule.ResumeLayout(false);
            this.grpSchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRandomness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelta)).EndInit();
            this.grpInterval.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            this.grpDaily.ResumeLayout(false);
            this.grpDaily.PerformLayout();
            this.grpDB.ResumeLayout(false);
            this.grpDB.PerformLayout();
            this.grpUpdateSettings.ResumeLayout(false);
            this.grpUpdateSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxUpdate)).EndInit();
            this.grpShutdownSettings.ResumeLayout(false);
            this.grpShutdownSettings.PerformLayout();
            this.grpScreenshot.ResumeLayout(false);
            this.grpScreenshot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numScreenshotScale)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Shared handler for the seven day checkboxes, the seven pickers and the fourteen hidden
        /// labels; it dispatches on the sender's exact type and then on its Name, so a renamed
        /// control is no longer handled.
        /// </summary>
        private void ScheduleChanged(object sender, EventArgs e) {
            // Type equality rather than "is" means only exact CheckBox, Label or DateTimePicker
            // instances match.
            if (sender.GetType()== typeof(CheckBox)) {
                switch((sender as CheckBox).Name) {
                    case "chkSun": {
                            // Unchecking a day disables editing but leaves its time value in
                            // place.
                            dtSun.Enabled = chkSun.Checked;
                            break;
                        }
                    case "chkMon": {
                            dtMon.Enabled = chkMon.Checked;
                            break;
                        }
                    case "chkTues": {
                            dtTues.Enabled = chkTues.Checked;
                            break;
                        }
                    case "chkWed": {
                            dtWed.Enabled = chkWed.Checked;
                            break;
                        }
                    case "chkThurs": {
                            dtThurs.Enabled = chkThurs.Checked;
                            break;
                        }
                    case "chkFri": {
                            dtFri.Enabled = chkFri.Checked;
                            break;
                        }
                    case "chkSat": {
                            dtSat.Enabled = chkSat.Checked;
                            break;
                        }
                }
            } else if (sender.GetType()== typeof(Label)) {
                // Label text is turned back into a time only while settings are being populated;
                // at other times a label change comes from the picker branch below and must not
                // feed back.
                if (!SubMain.Settings.IsPopulating) {
                    return;
                }
                switch((sender as Label).Name) {
                    case "lblSunH":
                    case "lblSunM": {
                            // The two labels are joined as hour:minute, for example "7" and "5"
                            // give "7:5", which parses to 07:05; a change to either label of a day
                            // re-parses both, so the one that changes first is combined with the
                            // other's old text.
                            dtSun.Value = DateTime.Parse(lblSunH.Text+":"+lblSunM.Text, this.DateFormat);
                            break;
                        }
                    case "lblMonH":
                    case "lblMonM": {
                            dtMon.Value = DateTime.Parse(lblMonH.Text+":"+lblMonM.Text, this.DateFormat);
                            break;
                        }
                    case "lblTuesH":
                    case "lblTuesM": {
                            dtTues.Value = DateTime.Parse(lblTuesH.Text+":"+lblTuesM.Text, this.DateFormat);
                            break;
                        }
                    case "lblWedH":
                    case "lblWedM": {
                            dtWed.Value = DateTime.Parse(lblWedH.Text+":"+lblWedM.Text, this.DateFormat);
                            break;
                        }
                    case "lblThursH":
                    case "lblThursM": {
                            dtThurs.Value = DateTime.Parse(lblThursH.Text+":"+lblThursM.Text, this.DateFormat);
                            break;
                        }
                    case "lblFriH":
                    case "lblFriM": {
                            dtFri.Value = DateTime.Parse(lblFriH.Text+":"+lblFriM.Text, this.DateFormat);
                            break;
                        }
                    case "lblSatH":
                    case "lblSatM": {
                            dtSat.Value = DateTime.Parse(lblSatH.Text+":"+lblSatM.Text, this.DateFormat);
                            break;
                        }
                }
            } else if (sender.GetType()== typeof(DateTimePicker)) {
                // Picker edits always update the labels, whether or not settings are being
                // populated, so the labels follow whatever time is shown; for example 14:05 writes
                // "14" and "5", with no leading zeros.
                switch((sender as DateTimePicker).Name) {
                    case "dtSun": {
                            lblSunH.Text = dtSun.Value.TimeOfDay.Hours.ToString();
                            lblSunM.Text = dtSun.Value.TimeOfDay.Minutes.ToString();
                            break;
                        }
                    case "dtMon": {
                            lblMonH.Text = dtMon.Value.TimeOfDay.Hours.ToString();
                            lblMonM.Text = dtMon.Value.TimeOfDay.Minutes.ToString();
                            break;
                        }
                    case "dtTues": {
                            lblTuesH.Text = dtTues.Value.TimeOfDay.Hours.ToString();
                            lblTuesM.Text = dtTues.Value.TimeOfDay.Minutes.ToString();
                            break;
                        }
                    case "dtWed": {
                            lblWedH.Text = dtWed.Value.TimeOfDay.Hours.ToString();
                            lblWedM.Text = dtWed.Value.TimeOfDay.Minutes.ToString();
                            break;
                        }
                    case "dtThurs": {
                            lblThursH.Text = dtThurs.Value.TimeOfDay.Hours.ToString();
                            lblThursM.Text = dtThurs.Value.TimeOfDay.Minutes.ToString();
                            break;
                        }
                    case "dtFri": {
                            lblFriH.Text = dtFri.Value.TimeOfDay.Hours.ToString();
                            lblFriM.Text = dtFri.Value.TimeOfDay.Minutes.ToString();
                            break;
                        }
                    case "dtSat": {
                            lblSatH.Text = dtSat.Value.TimeOfDay.Hours.ToString();
                            lblSatM.Text = dtSat.Value.TimeOfDay.Minutes.ToString();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Population runs here, after the constructor's layout, with the Settings_Tab_Type that
        /// matches SchedType and null as the second argument; the handlers below check
        /// SubMain.Settings.IsPopulating and behave differently while it is set.
        /// </summary>
        private void FormServerSched_Load(object sender, EventArgs e) {
            switch (SchedType) {
                case FormServerSched.ScheduleType.StatsUpload: {
                        SubMain.Settings.Populate_Form_Data((int)ServerSettings.Settings_Tab_Type.StatsSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.ContentUpdate: {
                        SubMain.Settings.Populate_Form_Data((int)ServerSettings.Settings_Tab_Type.UpdateSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.FileAudit: {
                        SubMain.Settings.Populate_Form_Data((int)ServerSettings.Settings_Tab_Type.AuditSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.Shutdown: {
                        SubMain.Settings.Populate_Form_Data((int)ServerSettings.Settings_Tab_Type.ShutdownSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.ServerCmd: {
                        SubMain.Settings.Populate_Form_Data((int)ServerSettings.Settings_Tab_Type.ServerCmdSchedule, null);
                        break;
                    }

                default:
                    throw new Exception("Unrecognized schedule type.");
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so pressing
        /// Escape closes the dialog in the same way.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Moving focus to OK and pumping messages makes the control being edited, such as a
        /// spinner with a number still being typed, commit its text before any value is read.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            btnOK.Focus();
            Application.DoEvents();

            // confirm randomness value
            if (SchedType != ScheduleType.Shutdown && numRandomness.Value != Convert.ToInt32(numRandomness.Tag)) {
                // Applies to every type except Shutdown, and only when the value differs from the
                // loaded Tag. Yes keeps the new value, No restores the loaded value and goes on to
                // save, and Cancel, the default button, returns to the dialog without saving.
                DialogResult result = MessageBox.Show(this, string.Format(Resources.RandomnessWarningMsg, "Northwind"), Resources.RandomnessWarningTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
                switch (result) {
                    case DialogResult.Cancel:
                        // simply return to the dialog
                        return;
                    // Convert.ToInt32 accepts the Tag whether it still holds the string "15" or a
                    // decimal stored by numRandomness_ValueChanged.
                    case DialogResult.No:
                        // reset the control
                        numRandomness.Value = Convert.ToInt32(numRandomness.Tag);
                        break;
                    default: {
                            // nuthin'
                            break;
                        }
                }
            }

            string strAdditional = string.Empty;

            // Each type saves under the same tab type its Load used; Save_Form_Data returns text
            // describing invalid items, which is empty when everything passes.
            switch (SchedType) {
                case FormServerSched.ScheduleType.StatsUpload: {
                        strAdditional = SubMain.Settings.Save_Form_Data((int)ServerSettings.Settings_Tab_Type.StatsSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.ContentUpdate: {
                        // Refreshes lblMaxUpdate_Val from the spinner just before saving, in case
                        // the last edit raised neither ValueChanged nor Leave.
                        numMaxUpdate_ValueChanged(sender, e);
                        strAdditional = SubMain.Settings.Save_Form_Data((int)ServerSettings.Settings_Tab_Type.UpdateSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.FileAudit: {
                        strAdditional = SubMain.Settings.Save_Form_Data((int)ServerSettings.Settings_Tab_Type.AuditSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.Shutdown: {
                        strAdditional = SubMain.Settings.Save_Form_Data((int)ServerSettings.Settings_Tab_Type.ShutdownSchedule, null);
                        break;
                    }

                case FormServerSched.ScheduleType.ServerCmd: {
                        strAdditional = SubMain.Settings.Save_Form_Data((int)ServerSettings.Settings_Tab_Type.ServerCmdSchedule, null);
                        break;
                    }

                default:
                    throw new Exception("Unrecognized schedule type.");
            }
            // When there are errors the form stays open with the user's values intact, so they can
            // be corrected and saved again.
            if (strAdditional.Length == 0) {
                // close the form
                Close();
            } else {
                // report the error
                MessageBox.Show("The following items have invalid settings:\r\n" + strAdditional, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shared by the two "..." buttons, which are told apart by reference.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e) {
            if (sender.GetType() != typeof(Button)) {
                return;
            }
            if ((sender as Button) == btnOpenStats) {
                if (File.Exists(txtStatsDB.Text.Trim())) {
                    opnDB.FileName = txtStatsDB.Text.Trim();
                } else {
                    // When the field does not name an existing file, the dialog opens on
                    // KioskStats.mdb under SubMain.install_path instead.
                    opnDB.FileName = SubMain.install_path + "\\KioskStats.mdb";
                }
                // A cancelled dialog leaves the field as it was.
                if (opnDB.ShowDialog(this) == DialogResult.OK)
                    txtStatsDB.Text = opnDB.FileName;
            } else if ((sender as Button) == btnUpdateRoot) {
                // A path that does not exist is not preselected, so the browser opens on whatever
                // SelectedPath it already holds.
                if (Directory.Exists(txtUpdateRoot.Text.Trim())) {
                    fldrSelect.SelectedPath = txtUpdateRoot.Text.Trim();
                }
                if (fldrSelect.ShowDialog(this) == DialogResult.OK)
                    txtUpdateRoot.Text = fldrSelect.SelectedPath;
            }
        }

        /// <summary>
        /// grpDB starts disabled, so the database path and compact option stay locked until
        /// statistics logging is checked.
        /// </summary>
        private void chkEnable_Stats_CheckedChanged(object sender, EventArgs e) {
            grpDB.Enabled = chkEnable_Stats.Checked;
        }

        /// <summary>
        /// Converts minutes to seconds, for example 90 minutes becomes 5400; it is also wired to
        /// Leave and called from btnOK_Click.
        /// </summary>
        private void numMaxUpdate_ValueChanged(object sender, EventArgs e) {
            lblMaxUpdate_Val.Text = (numMaxUpdate.Value * new Decimal(60)).ToString();
        }

        /// <summary>
        /// Only while populating does the label drive the spinner, for example "1800" read with
        /// SubMain.NumberFormat becomes 30; a result outside 5 to 420 makes the Value setter throw.
        /// </summary>
        private void lblMaxUpdate_Val_TextChanged(object sender, EventArgs e) {
            if (SubMain.Settings.IsPopulating) {
                numMaxUpdate.Value = Convert.ToDecimal(lblMaxUpdate_Val.Text, SubMain.NumberFormat) / new Decimal(60);
            }
        }

        /// <summary>
        /// Both radio buttons raise this handler, so one click runs it twice, once for the button
        /// being cleared and once for the button being set; each run reads both buttons, so the
        /// final state wins.
        /// </summary>
        private void radSchedule_CheckedChanged(object sender, EventArgs e) {
            switch(this.SchedType) {
                // FileAudit hides both radio buttons, so only the daily group applies there.
                case ScheduleType.FileAudit: {
                    this.grpDaily.Enabled = true;
                    break;
                 }
                case ScheduleType.ContentUpdate:
                case ScheduleType.StatsUpload:
                case ScheduleType.Shutdown:
                case ScheduleType.ServerCmd:{
                    // Outside population the choice is written into numDelta: the current interval
                    // in interval mode, 0 in daily mode.
                    if (this.radInterval.Checked) {
                        if (!SubMain.Settings.IsPopulating) {
                                    this.numDelta.Value = this.numInterval.Value;
                                }
                        this.grpInterval.Enabled = true;
                        this.grpDaily.Enabled = false;
                    } 
                    if (this.radDaily.Checked) {
                        if (!SubMain.Settings.IsPopulating) {
                                    this.numDelta.Value = 0;
                                }
                        this.grpInterval.Enabled = false;
                        this.grpDaily.Enabled = true;
                    }
                    break;
                }
                default:
                    throw new Exception("Unrecognized schedule type.");
            }
        }

        /// <summary>
        /// Only loaded values drive the visible controls here; user edits reach numDelta through
        /// numInterval and the radio buttons instead.
        /// </summary>
        private void numDelta_ValueChanged(object sender, EventArgs e) {
            if (!SubMain.Settings.IsPopulating) {
                return;
            }
            // Values from 1 to 9 fall below numInterval's minimum of 10 and are forced to 0, which
            // re-enters this handler and selects daily. For example, a loaded 5 becomes 0 and
            // checks radDaily, while a loaded 45 checks radInterval and sets numInterval to 45.
            if (numDelta.Value < 10 && numDelta.Value != 0) {
                numDelta.Value = 0;
            }else if (numDelta.Value == 0) {
                radDaily.Checked = true;
            }else {
                radInterval.Checked=true;
                numInterval.Value=numDelta.Value;
            }
        }

        private void numInterval_ValueChanged(object sender, EventArgs e) {
            if (SubMain.Settings.IsPopulating) {
                return;
            }
            // numDelta's own handler returns at once outside population, so this copy does not
            // bounce back.
            numDelta.Value = numInterval.Value;
        }

        /// <summary>
        /// "Disabled" at index 0 locks the whole schedule group; any other index, including -1 for
        /// no selection, enables it.
        /// </summary>
        private void ddlShutdownMode_SelectedIndexChanged(object sender, EventArgs e) {
            grpSchedule.Enabled = ddlShutdownMode.SelectedIndex != 0;
        }

        /// <summary>
        /// Runs the opposite way from the user-edit mirrors: only loaded values are recorded, so
        /// the Tag keeps the stored value that btnOK_Click warns against changing.
        /// </summary>
        private void numRandomness_ValueChanged(object sender, System.EventArgs e) {
            if (!SubMain.Settings.IsPopulating) {
                return;
            }

            // update the state of the control
            numRandomness.Tag = numRandomness.Value;

            // For Shutdown, a loaded 0 hides the randomness label and spinner, and any other value
            // shows them.
            if (SchedType == ScheduleType.Shutdown) {
                lblRandomness.Visible
                    = numRandomness.Visible
                    = (numRandomness.Value != 0);
            }
        }
    }
}
