/*
 * Edits a weekly on/off schedule in a fixed dialog where each day has an On and an Off checkbox,
 * each enabling its matching time picker. At Load, SubMain.Settings fills the controls for the
 * display_sleep_schedule tab. OK asks the same settings object to save that tab and closes only if
 * no error text comes back. The constructor reformats every time picker to the current culture's
 * short time pattern after the layout is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools {
    internal class FormScheduleOnOff : Form {
        private IContainer components;
        private GroupBox grpDaily;
        private Button btnCancel;
        private Button btnOK;
        private Label lblOnTime;
        private Label lblOffTime;
        private DateTimePicker dtpSunOff;
        private DateTimePicker dtpSatOff;
        private DateTimePicker dtpFriOff;
        private DateTimePicker dtpThurOff;
        private DateTimePicker dtpMonOff;
        private DateTimePicker dtpTuesOff;
        private DateTimePicker dtpWedOff;
        private DateTimePicker dtpSunOn;
        private DateTimePicker dtpSatOn;
        private DateTimePicker dtpFriOn;
        private DateTimePicker dtpThurOn;
        private DateTimePicker dtpMonOn;
        private DateTimePicker dtpTuesOn;
        private DateTimePicker dtpWedOn;
        private CheckBox chkTuesOn;
        private CheckBox chkWedOn;
        private CheckBox chkThurOn;
        private CheckBox chkFriOn;
        private CheckBox chkSatOn;
        private CheckBox chkMonOn;
        private CheckBox chkSunOn;
        private Label lblSat;
        private Label lblFri;
        private Label lblThur;
        private Label lblWed;
        private Label lblTues;
        private Label lblMon;
        private Label lblSun;
        private CheckBox chkTuesOff;
        private CheckBox chkWedOff;
        private CheckBox chkThurOff;
        private CheckBox chkFriOff;
        private CheckBox chkSatOff;
        private CheckBox chkMonOff;
        private CheckBox chkSunOff;

        internal FormScheduleOnOff() {
            // Must run before SetTimeFormat, because the pickers exist only once this builds them;
            // their designer format "h:mm tt" is then replaced.
            InitializeComponent();

            //set times to use 12/24 hr format
            SetTimeFormat(this, System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortTimePattern);
        }

        /// <summary>
        /// Walks the control tree depth-first from cin, so pickers nested inside grpDaily are
        /// reached from the form. Only CustomFormat is changed, which shows because each picker's
        /// Format is already Custom.
        /// </summary>
        internal void SetTimeFormat(Control cin, string DTFormat) {
            //sets all datetime time fields
            if (cin.GetType() == typeof(DateTimePicker)) {
                (cin as DateTimePicker).CustomFormat = DTFormat;
            }
            foreach (Control con in cin.Controls) {
                SetTimeFormat(con, DTFormat);
            }
        }

        /// <summary>
        /// The tab id selects which part of the settings gets loaded into this form's controls.
        /// </summary>
        private void FormScheduleOnOff_Load(object sender, EventArgs e) {
            //populate form contols
            SubMain.Settings.Populate_Form_Data((int)kw_tabs.display_sleep_schedule);
        }

        /// <summary>
        /// btnOK has no DialogResult, so the dialog closes only through the Close call here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            //copy back to settings
            string errString = SubMain.Settings.Save_Form_Data((int)kw_tabs.display_sleep_schedule);
            // A null or empty string means the save succeeded; otherwise the dialog stays open so
            // the listed items can be corrected.
            if (string.IsNullOrEmpty(errString)) {
                Close();
            } else {
                MessageBox.Show("The following items have invalid settings:\r\n" + errString,
                                "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Save_Form_Data is never called on this path, so no edits are written back.
            Close();
        }

        /// <summary>
        /// Shared CheckedChanged handler for all fourteen checkboxes; the picker's Enabled state
        /// follows Checked. CheckedChanged also fires when code changes Checked, so pickers track
        /// state loaded at Load.
        /// </summary>
        private void ScheduleChanged(object sender, EventArgs e) {
            if (sender.GetType() == typeof(CheckBox)) {
                // Dispatch is by the control's Name string, so renaming a checkbox without
                // updating its case leaves its picker unchanged.
                switch ((sender as CheckBox).Name) {
                    case "chkSunOn":
                        dtpSunOn.Enabled = chkSunOn.Checked;
                        break;
                    case "chkMonOn":
                        dtpMonOn.Enabled = chkMonOn.Checked;
                        break;
                    case "chkTuesOn":
                        dtpTuesOn.Enabled = chkTuesOn.Checked;
                        break;
                    case "chkWedOn":
                        dtpWedOn.Enabled = chkWedOn.Checked;
                        break;
                    case "chkThurOn":
                        dtpThurOn.Enabled = chkThurOn.Checked;
                        break;
                    case "chkFriOn":
                        dtpFriOn.Enabled = chkFriOn.Checked;
                        break;
                    case "chkSatOn":
                        dtpSatOn.Enabled = chkSatOn.Checked;
                        break;
                    case "chkSunOff":
                        dtpSunOff.Enabled = chkSunOff.Checked;
                        break;
                    case "chkMonOff":
                        dtpMonOff.Enabled = chkMonOff.Checked;
                        break;
                    case "chkTuesOff":
                        dtpTuesOff.Enabled = chkTuesOff.Checked;
                        break;
                    case "chkWedOff":
                        dtpWedOff.Enabled = chkWedOff.Checked;
                        break;
                    case "chkThurOff":
                        dtpThurOff.Enabled = chkThurOff.Checked;
                        break;
                    case "chkFriOff":
                        dtpFriOff.Enabled = chkFriOff.Checked;
                        break;
                    case "chkSatOff":
                        dtpSatOff.Enabled = chkSatOff.Checked;
                        break;
                }
            }
        }

        #region("Form Designer Stuff")
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are 26 pixels apart, from Sunday at y=30 to Saturday at y=186. Tab order
        /// interleaves per day: Sunday uses 0 to 3 (on box, on picker, off box, off picker), Monday
        /// 4 to 7. Every picker starts disabled.
        /// </summary>
        private void InitializeComponent() {
            grpDaily = new GroupBox();
            lblSat = new Label();
            lblFri = new Label();
            lblThur = new Label();
            lblWed = new Label();
            lblTues = new Label();
            lblMon = new Label();
            lblSun = new Label();
            chkTuesOff = new CheckBox();
            chkWedOff = new CheckBox();
            chkThurOff = new CheckBox();
            chkFriOff = new CheckBox();
            chkSatOff = new CheckBox();
            chkMonOff = new CheckBox();
            chkSunOff = new CheckBox();
            lblOnTime = new Label();
            lblOffTime = new Label();
            dtpSunOff = new DateTimePicker();
            dtpSatOff = new DateTimePicker();
            dtpFriOff = new DateTimePicker();
            dtpThurOff = new DateTimePicker();
            dtpMonOff = new DateTimePicker();
            dtpTuesOff = new DateTimePicker();
            dtpWedOff = new DateTimePicker();
            dtpSunOn = new DateTimePicker();
            dtpSatOn = new DateTimePicker();
            dtpFriOn = new DateTimePicker();
            dtpThurOn = new DateTimePicker();
            dtpMonOn = new DateTimePicker();
            dtpTuesOn = new DateTimePicker();
            dtpWedOn = new DateTimePicker();
            chkTuesOn = new CheckBox();
            chkWedOn = new CheckBox();
            chkThurOn = new CheckBox();
            chkFriOn = new CheckBox();
            chkSatOn = new CheckBox();
            chkMonOn = new CheckBox();
            chkSunOn = new CheckBox();
            btnCancel = new Button();
            btnOK = new Button();
            grpDaily.SuspendLayout();
            SuspendLayout();
            //
            // grpDaily
            //
            grpDaily.Controls.Add(lblSat);
            grpDaily.Controls.Add(lblFri);
            grpDaily.Controls.Add(lblThur);
            grpDaily.Controls.Add(lblWed);
            grpDaily.Controls.Add(lblTues);
            grpDaily.Controls.Add(lblMon);
            grpDaily.Controls.Add(lblSun);
            grpDaily.Controls.Add(chkTuesOff);
            grpDaily.Controls.Add(chkWedOff);
            grpDaily.Controls.Add(chkThurOff);
            grpDaily.Controls.Add(chkFriOff);
            grpDaily.Controls.Add(chkSatOff);
            grpDaily.Controls.Add(chkMonOff);
            grpDaily.Controls.Add(chkSunOff);
            grpDaily.Controls.Add(lblOnTime);
            grpDaily.Controls.Add(lblOffTime);
            grpDaily.Controls.Add(dtpSunOff);
            grpDaily.Controls.Add(dtpSatOff);
            grpDaily.Controls.Add(dtpFriOff);
            grpDaily.Controls.Add(dtpThurOff);
            grpDaily.Controls.Add(dtpMonOff);
            grpDaily.Controls.Add(dtpTuesOff);
            grpDaily.Controls.Add(dtpWedOff);
            grpDaily.Controls.Add(dtpSunOn);
            grpDaily.Controls.Add(dtpSatOn);
            grpDaily.Controls.Add(dtpFriOn);
            grpDaily.Controls.Add(dtpThurOn);
            grpDaily.Controls.Add(dtpMonOn);
            grpDaily.Controls.Add(dtpTuesOn);
            grpDaily.Controls.Add(dtpWedOn);
            grpDaily.Controls.Add(chkTuesOn);
            grpDaily.Controls.Add(chkWedOn);
            grpDaily.Controls.Add(chkThurOn);
            grpDaily.Controls.Add(chkFriOn);
            grpDaily.Controls.Add(chkSatOn);
            grpDaily.Controls.Add(chkMonOn);
            grpDaily.Controls.Add(chkSunOn);
            grpDaily.Dock = DockStyle.Top;
            grpDaily.Font = new Font("Arial", 8f, FontStyle.Bold);
            grpDaily.Location = new Point(0, 0);
            grpDaily.Name = "grpDaily";
            grpDaily.Size = new Size(320, 210);
            grpDaily.TabIndex = 0;
            grpDaily.TabStop = false;
            grpDaily.Text = "Daily Schedule";
            //
            // lblSat
            //
            lblSat.AutoSize = true;
            lblSat.Location = new Point(8, 186);
            lblSat.Name = "lblSat";
            lblSat.Size = new Size(55, 14);
            lblSat.TabIndex = 0;
            lblSat.Text = "Saturday";
            //
            // lblFri
            //
            lblFri.AutoSize = true;
            lblFri.Location = new Point(8, 160);
            lblFri.Name = "lblFri";
            lblFri.Size = new Size(40, 14);
            lblFri.TabIndex = 0;
            lblFri.Text = "Friday";
            //
            // lblThur
            //
            lblThur.AutoSize = true;
            lblThur.Location = new Point(8, 134);
            lblThur.Name = "lblThur";
            lblThur.Size = new Size(59, 14);
            lblThur.TabIndex = 0;
            lblThur.Text = "Thursday";
            //
            // lblWed
            //
            lblWed.AutoSize = true;
            lblWed.Location = new Point(8, 108);
            lblWed.Name = "lblWed";
            lblWed.Size = new Size(71, 14);
            lblWed.TabIndex = 0;
            lblWed.Text = "Wednesday";
            //
            // lblTues
            //
            lblTues.AutoSize = true;
            lblTues.Location = new Point(8, 82);
            lblTues.Name = "lblTues";
            lblTues.Size = new Size(54, 14);
            lblTues.TabIndex = 0;
            lblTues.Text = "Tuesday";
            //
            // lblMon
            //
            lblMon.AutoSize = true;
            lblMon.Location = new Point(8, 56);
            lblMon.Name = "lblMon";
            lblMon.Size = new Size(50, 14);
            lblMon.TabIndex = 0;
            lblMon.Text = "Monday";
            //
            // lblSun
            //
            lblSun.AutoSize = true;
            lblSun.Location = new Point(8, 30);
            lblSun.Name = "lblSun";
            lblSun.Size = new Size(47, 14);
            lblSun.TabIndex = 0;
            lblSun.Text = "Sunday";
            //
            // chkTuesOff
            //
            chkTuesOff.AutoSize = true;
            chkTuesOff.Font = new Font("Arial", 9.75f);
            chkTuesOff.Location = new Point(210, 82);
            chkTuesOff.Name = "chkTuesOff";
            chkTuesOff.Size = new Size(15, 14);
            chkTuesOff.TabIndex = 10;
            chkTuesOff.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkWedOff
            //
            chkWedOff.AutoSize = true;
            chkWedOff.Font = new Font("Arial", 9.75f);
            chkWedOff.Location = new Point(210, 108);
            chkWedOff.Name = "chkWedOff";
            chkWedOff.Size = new Size(15, 14);
            chkWedOff.TabIndex = 14;
            chkWedOff.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkThurOff
            //
            chkThurOff.AutoSize = true;
            chkThurOff.Font = new Font("Arial", 9.75f);
            chkThurOff.Location = new Point(210, 134);
            chkThurOff.Name = "chkThurOff";
            chkThurOff.Size = new Size(15, 14);
            chkThurOff.TabIndex = 18;
            chkThurOff.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkFriOff
            //
            chkFriOff.AutoSize = true;
            chkFriOff.Font = new Font("Arial", 9.75f);
            chkFriOff.Location = new Point(210, 160);
            chkFriOff.Name = "chkFriOff";
            chkFriOff.Size = new Size(15, 14);
            chkFriOff.TabIndex = 22;
            chkFriOff.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkSatOff
            //
            chkSatOff.AutoSize = true;
            chkSatOff.Font = new Font("Arial", 9.75f);
            chkSatOff.Location = new Point(210, 186);
            chkSatOff.Name = "chkSatOff";
            chkSatOff.Size = new Size(15, 14);
            chkSatOff.TabIndex = 26;
            chkSatOff.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkMonOff
            //
            chkMonOff.AutoSize = true;
            chkMonOff.Font = new Font("Arial", 9.75f);
            chkMonOff.Location = new Point(210, 56);
            chkMonOff.Name = "chkMonOff";
            chkMonOff.Size = new Size(15, 14);
            chkMonOff.TabIndex = 6;
            chkMonOff.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkSunOff
            //
            chkSunOff.AutoSize = true;
            chkSunOff.Font = new Font("Arial", 9.75f);
            chkSunOff.Location = new Point(210, 30);
            chkSunOff.Name = "chkSunOff";
            chkSunOff.Size = new Size(15, 14);
            chkSunOff.TabIndex = 2;
            chkSunOff.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // lblOnTime
            //
            lblOnTime.AutoSize = true;
            lblOnTime.Location = new Point(122, 10);
            lblOnTime.Name = "lblOnTime";
            lblOnTime.Size = new Size(53, 14);
            lblOnTime.TabIndex = 61;
            lblOnTime.Text = "On Time";
            //
            // lblOffTime
            //
            lblOffTime.AutoSize = true;
            lblOffTime.Location = new Point(244, 10);
            lblOffTime.Name = "lblOffTime";
            lblOffTime.Size = new Size(54, 14);
            lblOffTime.TabIndex = 60;
            lblOffTime.Text = "Off Time";
            //
            // dtpSunOff
            //
            dtpSunOff.CustomFormat = "h:mm tt";
            dtpSunOff.Enabled = false;
            dtpSunOff.Format = DateTimePickerFormat.Custom;
            dtpSunOff.Location = new Point(231, 27);
            dtpSunOff.Name = "dtpSunOff";
            dtpSunOff.ShowUpDown = true;
            dtpSunOff.Size = new Size(80, 20);
            dtpSunOff.TabIndex = 3;
            dtpSunOff.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpSatOff
            //
            dtpSatOff.CustomFormat = "h:mm tt";
            dtpSatOff.Enabled = false;
            dtpSatOff.Format = DateTimePickerFormat.Custom;
            dtpSatOff.Location = new Point(231, 183);
            dtpSatOff.Name = "dtpSatOff";
            dtpSatOff.ShowUpDown = true;
            dtpSatOff.Size = new Size(80, 20);
            dtpSatOff.TabIndex = 27;
            dtpSatOff.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpFriOff
            //
            dtpFriOff.CustomFormat = "h:mm tt";
            dtpFriOff.Enabled = false;
            dtpFriOff.Format = DateTimePickerFormat.Custom;
            dtpFriOff.Location = new Point(231, 157);
            dtpFriOff.Name = "dtpFriOff";
            dtpFriOff.ShowUpDown = true;
            dtpFriOff.Size = new Size(80, 20);
            dtpFriOff.TabIndex = 23;
            dtpFriOff.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpThurOff
            //
            dtpThurOff.CustomFormat = "h:mm tt";
            dtpThurOff.Enabled = false;
            dtpThurOff.Format = DateTimePickerFormat.Custom;
            dtpThurOff.Location = new Point(231, 131);
            dtpThurOff.Name = "dtpThurOff";
            dtpThurOff.ShowUpDown = true;
            dtpThurOff.Size = new Size(80, 20);
            dtpThurOff.TabIndex = 19;
            dtpThurOff.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpMonOff
            //
            dtpMonOff.CustomFormat = "h:mm tt";
            dtpMonOff.Enabled = false;
            dtpMonOff.Format = DateTimePickerFormat.Custom;
            dtpMonOff.Location = new Point(231, 53);
            dtpMonOff.Name = "dtpMonOff";
            dtpMonOff.ShowUpDown = true;
            dtpMonOff.Size = new Size(80, 20);
            dtpMonOff.TabIndex = 7;
            dtpMonOff.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpTuesOff
            //
            dtpTuesOff.CustomFormat = "h:mm tt";
            dtpTuesOff.Enabled = false;
            dtpTuesOff.Format = DateTimePickerFormat.Custom;
            dtpTuesOff.Location = new Point(231, 79);
            dtpTuesOff.Name = "dtpTuesOff";
            dtpTuesOff.ShowUpDown = true;
            dtpTuesOff.Size = new Size(80, 20);
            dtpTuesOff.TabIndex = 11;
            dtpTuesOff.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpWedOff
            //
            dtpWedOff.CustomFormat = "h:mm tt";
            dtpWedOff.Enabled = false;
            dtpWedOff.Format = DateTimePickerFormat.Custom;
            dtpWedOff.Location = new Point(231, 105);
            dtpWedOff.Name = "dtpWedOff";
            dtpWedOff.ShowUpDown = true;
            dtpWedOff.Size = new Size(80, 20);
            dtpWedOff.TabIndex = 15;
            dtpWedOff.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpSunOn
            //
            dtpSunOn.CustomFormat = "h:mm tt";
            dtpSunOn.Enabled = false;
            dtpSunOn.Format = DateTimePickerFormat.Custom;
            dtpSunOn.Location = new Point(108, 27);
            dtpSunOn.Name = "dtpSunOn";
            dtpSunOn.ShowUpDown = true;
            dtpSunOn.Size = new Size(80, 20);
            dtpSunOn.TabIndex = 1;
            dtpSunOn.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpSatOn
            //
            dtpSatOn.CustomFormat = "h:mm tt";
            dtpSatOn.Enabled = false;
            dtpSatOn.Format = DateTimePickerFormat.Custom;
            dtpSatOn.Location = new Point(108, 183);
            dtpSatOn.Name = "dtpSatOn";
            dtpSatOn.ShowUpDown = true;
            dtpSatOn.Size = new Size(80, 20);
            dtpSatOn.TabIndex = 25;
            dtpSatOn.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpFriOn
            //
            dtpFriOn.CustomFormat = "h:mm tt";
            dtpFriOn.Enabled = false;
            dtpFriOn.Format = DateTimePickerFormat.Custom;
            dtpFriOn.Location = new Point(108, 157);
            dtpFriOn.Name = "dtpFriOn";
            dtpFriOn.ShowUpDown = true;
            dtpFriOn.Size = new Size(80, 20);
            dtpFriOn.TabIndex = 21;
            dtpFriOn.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpThurOn
            //
            dtpThurOn.CustomFormat = "h:mm tt";
            dtpThurOn.Enabled = false;
            dtpThurOn.Format = DateTimePickerFormat.Custom;
            dtpThurOn.Location = new Point(108, 131);
            dtpThurOn.Name = "dtpThurOn";
            dtpThurOn.ShowUpDown = true;
            dtpThurOn.Size = new Size(80, 20);
            dtpThurOn.TabIndex = 17;
            dtpThurOn.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpMonOn
            //
            dtpMonOn.CustomFormat = "h:mm tt";
            dtpMonOn.Enabled = false;
            dtpMonOn.Format = DateTimePickerFormat.Custom;
            dtpMonOn.Location = new Point(108, 53);
            dtpMonOn.Name = "dtpMonOn";
            dtpMonOn.ShowUpDown = true;
            dtpMonOn.Size = new Size(80, 20);
            dtpMonOn.TabIndex = 5;
            dtpMonOn.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpTuesOn
            //
            dtpTuesOn.CustomFormat = "h:mm tt";
            dtpTuesOn.Enabled = false;
            dtpTuesOn.Format = DateTimePickerFormat.Custom;
            dtpTuesOn.Location = new Point(108, 79);
            dtpTuesOn.Name = "dtpTuesOn";
            dtpTuesOn.ShowUpDown = true;
            dtpTuesOn.Size = new Size(80, 20);
            dtpTuesOn.TabIndex = 9;
            dtpTuesOn.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // dtpWedOn
            //
            dtpWedOn.CustomFormat = "h:mm tt";
            dtpWedOn.Enabled = false;
            dtpWedOn.Format = DateTimePickerFormat.Custom;
            dtpWedOn.Location = new Point(108, 105);
            dtpWedOn.Name = "dtpWedOn";
            dtpWedOn.ShowUpDown = true;
            dtpWedOn.Size = new Size(80, 20);
            dtpWedOn.TabIndex = 13;
            dtpWedOn.Value = new DateTime(2006, 6, 12, 0, 0, 0, 0);
            //
            // chkTuesOn
            //
            chkTuesOn.AutoSize = true;
            chkTuesOn.Font = new Font("Arial", 9.75f);
            chkTuesOn.Location = new Point(87, 82);
            chkTuesOn.Name = "chkTuesOn";
            chkTuesOn.Size = new Size(15, 14);
            chkTuesOn.TabIndex = 8;
            chkTuesOn.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkWedOn
            //
            chkWedOn.AutoSize = true;
            chkWedOn.Font = new Font("Arial", 9.75f);
            chkWedOn.Location = new Point(87, 108);
            chkWedOn.Name = "chkWedOn";
            chkWedOn.Size = new Size(15, 14);
            chkWedOn.TabIndex = 12;
            chkWedOn.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkThurOn
            //
            chkThurOn.AutoSize = true;
            chkThurOn.Font = new Font("Arial", 9.75f);
            chkThurOn.Location = new Point(87, 134);
            chkThurOn.Name = "chkThurOn";
            chkThurOn.Size = new Size(15, 14);
            chkThurOn.TabIndex = 16;
            chkThurOn.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkFriOn
            //
            chkFriOn.AutoSize = true;
            chkFriOn.Font = new Font("Arial", 9.75f);
            chkFriOn.Location = new Point(87, 160);
            chkFriOn.Name = "chkFriOn";
            chkFriOn.Size = new Size(15, 14);
            chkFriOn.TabIndex = 20;
            chkFriOn.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkSatOn
            //
            chkSatOn.AutoSize = true;
            chkSatOn.Font = new Font("Arial", 9.75f);
            chkSatOn.Location = new Point(87, 186);
            chkSatOn.Name = "chkSatOn";
            chkSatOn.Size = new Size(15, 14);
            chkSatOn.TabIndex = 24;
            chkSatOn.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkMonOn
            //
            chkMonOn.AutoSize = true;
            chkMonOn.Font = new Font("Arial", 9.75f);
            chkMonOn.Location = new Point(87, 56);
            chkMonOn.Name = "chkMonOn";
            chkMonOn.Size = new Size(15, 14);
            chkMonOn.TabIndex = 4;
            chkMonOn.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // chkSunOn
            //
            chkSunOn.AutoSize = true;
            chkSunOn.Font = new Font("Arial", 9.75f);
            chkSunOn.Location = new Point(87, 30);
            chkSunOn.Name = "chkSunOn";
            chkSunOn.Size = new Size(15, 14);
            chkSunOn.TabIndex = 0;
            chkSunOn.CheckedChanged += new EventHandler(ScheduleChanged);
            //
            // btnCancel
            //
            btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(269, 214);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(49, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // btnOK
            //
            btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.Location = new Point(214, 214);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(49, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // FormScheduleOnOff
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new Size(320, 240);
            ControlBox = false;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(grpDaily);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FormScheduleOnOff";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Schedule";
            Load += new EventHandler(FormScheduleOnOff_Load);
            grpDaily.ResumeLayout(false);
            grpDaily.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
