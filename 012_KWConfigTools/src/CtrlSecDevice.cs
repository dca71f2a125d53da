using System;
using System.Windows.Forms;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
    /// <summary>
    /// The security device settings of the security tab (Security\Device): whether a device is
    /// used, which one (SecurityDevices) and its sub-type, name, COM port and sensitivity.
    /// Populate_Form_Data / Save_Form_Data bind each value through the CtrlSecDevice_* control
    /// types.
    /// </summary>
    internal class CtrlSecDevice : UserControl
    {
        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkDevEnabled;
        private Label lblDevType;
        private ComboBox comboDevType;
        private Label lblDevSubType;
        private ComboBox comboDevSubType;
        private Label lblDevName;
        private TextBox txtDevName;
        private Label lblDevPort;
        private NumericUpDown numDevPort;
        private Label lblDevSensitivity;
        private NumericUpDown numDevSensitivity;
        #endregion

        /// <summary>
        /// Kept apart from the combo so a sub-type set before the device type is not lost.
        /// </summary>
        private int _DeviceSubType = 0;

        internal CtrlSecDevice()
        {
            InitializeComponent();
            Utils.PopulateDropDownFromEnum(comboDevType, typeof(SecurityDevices));
        } // end constructor

        #region Properties
        internal bool DeviceEnabled
        {
            get { return chkDevEnabled.Checked; }
            set
            {
                // Setting Checked to its current value raises no CheckedChanged, so the controls
                // are refreshed here as well.
                chkDevEnabled.Checked = value;
                EnableControls();
            }
        }

        internal string DeviceName
        {
            get { return txtDevName.Text; }
            set { txtDevName.Text = value; }
        }

        internal int COMPort
        {
            get { return (int)numDevPort.Value; }
            // NumericUpDown.Value throws outside Minimum..Maximum (1..255), so the value is
            // clamped first; 0 becomes 1 and 300 becomes 255.
            set { numDevPort.Value = Math.Max(numDevPort.Minimum, Math.Min(numDevPort.Maximum, value)); }
        }

        /// <summary>
        /// The SecurityDevices value of the chosen device.
        /// </summary>
        internal int DeviceID
        {
            // With no device chosen the ID reads as 0.
            get { return (comboDevType.SelectedValue == null) ? 0 : (int)comboDevType.SelectedValue; }
            set { comboDevType.SelectedValue = value; }
        }

        internal int DeviceSensitivity
        {
            get { return (int)numDevSensitivity.Value; }
            // Clamped to 0..100 like COMPort; 150 becomes 100.
            set { numDevSensitivity.Value = Math.Max(numDevSensitivity.Minimum, Math.Min(numDevSensitivity.Maximum, value)); }
        }

        internal int DeviceSubType
        {
            get { return _DeviceSubType; }
            set
            {
                _DeviceSubType = value;
                // Before any device type is chosen the sub-type list is unbound, so the value is
                // only kept; comboDevType_SelectedIndexChanged applies it once the list is bound.
                if (comboDevSubType.DataSource != null)
                    comboDevSubType.SelectedValue = value;
            }
        }
        #endregion

        #region Event Handlers
        private void chkDevEnabled_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        } // end chkDevEnabled_CheckedChanged

        /// <summary>
        /// Lists the sub-types of the chosen device; a device without any has the one sub-type 0.
        /// </summary>
        private void comboDevType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeviceSubTypeAttribute[] subtypes = null;
            if (comboDevType.SelectedValue is int && Enum.IsDefined(typeof(SecurityDevices), comboDevType.SelectedValue))
                subtypes = DeviceSubTypeAttribute.GetSubTypes((SecurityDevices)comboDevType.SelectedValue);
            if (subtypes == null || subtypes.Length < 1)
                subtypes = new DeviceSubTypeAttribute[] { new DeviceSubTypeAttribute("Normal", 0) };
            // Saved first because binding the new list selects its first entry and fires
            // comboDevSubType_SelectedIndexChanged, which would overwrite the field.
            int subtype = _DeviceSubType;
            comboDevSubType.DataSource = null;
            comboDevSubType.DisplayMember = "Name";
            comboDevSubType.ValueMember = "Value";
            comboDevSubType.DataSource = subtypes;
            comboDevSubType.SelectedValue = subtype;
            // A sub-type the new device does not have falls back to the first listed one.
            if (comboDevSubType.SelectedIndex < 0)
                comboDevSubType.SelectedIndex = 0;
            // The field now always holds a value that the current device lists.
            _DeviceSubType = (int)comboDevSubType.SelectedValue;
            // A single choice, such as the "Normal" 0 fallback, needs no picker.
            lblDevSubType.Visible = comboDevSubType.Visible = (subtypes.Length > 1);
        } // end comboDevType_SelectedIndexChanged

        private void comboDevSubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During rebinding SelectedValue can be null or not yet an int.
            if (comboDevSubType.SelectedValue is int)
                _DeviceSubType = (int)comboDevSubType.SelectedValue;
        } // end comboDevSubType_SelectedIndexChanged

        private void EnableControls()
        {
            // Every child but the checkbox follows it, labels included.
            foreach (Control ctrl in Controls)
            {
                if (ctrl != chkDevEnabled)
                    ctrl.Enabled = chkDevEnabled.Checked;
            }
        } // end EnableControls
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkDevEnabled = new System.Windows.Forms.CheckBox();
            this.lblDevType = new System.Windows.Forms.Label();
            this.comboDevType = new System.Windows.Forms.ComboBox();
            this.lblDevSubType = new System.Windows.Forms.Label();
            this.comboDevSubType = new System.Windows.Forms.ComboBox();
            this.lblDevName = new System.Windows.Forms.Label();
            this.txtDevName = new System.Windows.Forms.TextBox();
            this.lblDevPort = new System.Windows.Forms.Label();
            this.numDevPort = new System.Windows.Forms.NumericUpDown();
            this.lblDevSensitivity = new System.Windows.Forms.Label();
            this.numDevSensitivity = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numDevPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDevSensitivity)).BeginInit();
            this.SuspendLayout();
            // 
            // chkDevEnabled
            // 
            this.chkDevEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkDevEnabled.Name = "chkDevEnabled";
            this.chkDevEnabled.Size = new System.Drawing.Size(200, 20);
            this.chkDevEnabled.TabIndex = 0;
            this.chkDevEnabled.Text = "Enable Security Device";
            this.chkDevEnabled.CheckedChanged += new System.EventHandler(this.chkDevEnabled_CheckedChanged);
            // 
            // lblDevType
            // 
            this.lblDevType.Location = new System.Drawing.Point(3, 29);
            this.lblDevType.Name = "lblDevType";
            this.lblDevType.Size = new System.Drawing.Size(80, 20);
            this.lblDevType.Text = "Device:";
            // 
            // comboDevType
            // 
            this.comboDevType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDevType.Location = new System.Drawing.Point(86, 26);
            this.comboDevType.Name = "comboDevType";
            this.comboDevType.Size = new System.Drawing.Size(230, 21);
            this.comboDevType.TabIndex = 1;
            this.comboDevType.SelectedIndexChanged += new System.EventHandler(this.comboDevType_SelectedIndexChanged);
            // 
            // lblDevSubType
            // 
            this.lblDevSubType.Location = new System.Drawing.Point(3, 55);
            this.lblDevSubType.Name = "lblDevSubType";
            this.lblDevSubType.Size = new System.Drawing.Size(80, 20);
            this.lblDevSubType.Text = "Sub-Type:";
            // 
            // comboDevSubType
            // 
            this.comboDevSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDevSubType.Location = new System.Drawing.Point(86, 52);
            this.comboDevSubType.Name = "comboDevSubType";
            this.comboDevSubType.Size = new System.Drawing.Size(230, 21);
            this.comboDevSubType.TabIndex = 2;
            this.comboDevSubType.SelectedIndexChanged += new System.EventHandler(this.comboDevSubType_SelectedIndexChanged);
            // 
            // lblDevName
            // 
            this.lblDevName.Location = new System.Drawing.Point(3, 81);
            this.lblDevName.Name = "lblDevName";
            this.lblDevName.Size = new System.Drawing.Size(80, 20);
            this.lblDevName.Text = "Name:";
            // 
            // txtDevName
            // 
            this.txtDevName.Location = new System.Drawing.Point(86, 78);
            this.txtDevName.Name = "txtDevName";
            this.txtDevName.Size = new System.Drawing.Size(230, 20);
            this.txtDevName.TabIndex = 3;
            // 
            // lblDevPort
            // 
            this.lblDevPort.Location = new System.Drawing.Point(3, 107);
            this.lblDevPort.Name = "lblDevPort";
            this.lblDevPort.Size = new System.Drawing.Size(80, 20);
            this.lblDevPort.Text = "COM Port:";
            // 
            // numDevPort
            // 
            this.numDevPort.Location = new System.Drawing.Point(86, 104);
            this.numDevPort.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numDevPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDevPort.Name = "numDevPort";
            this.numDevPort.Size = new System.Drawing.Size(60, 20);
            this.numDevPort.TabIndex = 4;
            this.numDevPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblDevSensitivity
            // 
            this.lblDevSensitivity.Location = new System.Drawing.Point(160, 107);
            this.lblDevSensitivity.Name = "lblDevSensitivity";
            this.lblDevSensitivity.Size = new System.Drawing.Size(80, 20);
            this.lblDevSensitivity.Text = "Sensitivity:";
            // 
            // numDevSensitivity
            // 
            this.numDevSensitivity.Location = new System.Drawing.Point(246, 104);
            this.numDevSensitivity.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numDevSensitivity.Name = "numDevSensitivity";
            this.numDevSensitivity.Size = new System.Drawing.Size(70, 20);
            this.numDevSensitivity.TabIndex = 5;
            // 
            // CtrlSecDevice
            // 
            this.Controls.Add(this.chkDevEnabled);
            this.Controls.Add(this.lblDevType);
            this.Controls.Add(this.comboDevType);
            this.Controls.Add(this.lblDevSubType);
            this.Controls.Add(this.comboDevSubType);
            this.Controls.Add(this.lblDevName);
            this.Controls.Add(this.txtDevName);
            this.Controls.Add(this.lblDevPort);
            this.Controls.Add(this.numDevPort);
            this.Controls.Add(this.lblDevSensitivity);
            this.Controls.Add(this.numDevSensitivity);
            this.Name = "CtrlSecDevice";
            this.Size = new System.Drawing.Size(322, 130);
            ((System.ComponentModel.ISupportInitialize)(this.numDevPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDevSensitivity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            EnableControls();
        }
        #endregion
    } // end class CtrlSecDevice
} // end namespace KW_ConfigTools
