/*
 * Dialog that picks the registry tree under HKLM\SOFTWARE where settings are saved. It can be an
 * existing subkey whose name starts with "DormeRo", or a new name built as "DormeRo-" plus typed
 * text. On OK the chosen name goes to SubMain.default_save when the owner form is named
 * "FormConfigPrefs", and to SubMain.reg_location otherwise. Canceled stays true unless OK
 * finishes, so callers should check it after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace KW_ConfigTools
{
    internal class FormSaveRegistry : Form
    {
        private System.Windows.Forms.RadioButton radOld_Tree;
        private System.Windows.Forms.RadioButton radNew_Tree;
        private System.Windows.Forms.GroupBox grpOld_Tree;
        private System.Windows.Forms.ComboBox comboSelect_Old_Registry;
        private System.Windows.Forms.GroupBox grpNew_Tree;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMain_Reg;
        private System.Windows.Forms.TextBox txtNew_Tree;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal bool Canceled
        {
            get
            {
                return intCanceled;
            }
        }
        /// <summary>
        /// Backing field for Canceled; it is set true on Load and on Cancel, and false only at the
        /// end of a completed OK.
        /// </summary>
        bool intCanceled;

        internal FormSaveRegistry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSaveRegistry));
            this.radOld_Tree = new System.Windows.Forms.RadioButton();
            this.radNew_Tree = new System.Windows.Forms.RadioButton();
            this.grpOld_Tree = new System.Windows.Forms.GroupBox();
            this.comboSelect_Old_Registry = new System.Windows.Forms.ComboBox();
            this.grpNew_Tree = new System.Windows.Forms.GroupBox();
            this.txtNew_Tree = new System.Windows.Forms.TextBox();
            this.lblMain_Reg = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpOld_Tree.SuspendLayout();
            this.grpNew_Tree.SuspendLayout();
            this.SuspendLayout();
            // 
            // radOld_Tree
            // 
            this.radOld_Tree.Checked = true;
            this.radOld_Tree.Location = new System.Drawing.Point(16, 24);
            this.radOld_Tree.Name = "radOld_Tree";
            this.radOld_Tree.Size = new System.Drawing.Size(12, 12);
            this.radOld_Tree.TabIndex = 0;
            this.radOld_Tree.TabStop = true;
            this.radOld_Tree.CheckedChanged += new System.EventHandler(this.radOld_Tree_CheckedChanged);
            // 
            // radNew_Tree
            // 
            this.radNew_Tree.Location = new System.Drawing.Point(16, 112);
            this.radNew_Tree.Name = "radNew_Tree";
            this.radNew_Tree.Size = new System.Drawing.Size(12, 12);
            this.radNew_Tree.TabIndex = 2;
            this.radNew_Tree.TabStop = true;
            // 
            // grpOld_Tree
            // 
            this.grpOld_Tree.Controls.Add(this.comboSelect_Old_Registry);
            this.grpOld_Tree.Location = new System.Drawing.Point(36, 16);
            this.grpOld_Tree.Name = "grpOld_Tree";
            this.grpOld_Tree.Size = new System.Drawing.Size(296, 66);
            this.grpOld_Tree.TabIndex = 1;
            this.grpOld_Tree.TabStop = false;
            // 
            // comboSelect_Old_Registry
            // 
            this.comboSelect_Old_Registry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSelect_Old_Registry.Location = new System.Drawing.Point(12, 24);
            this.comboSelect_Old_Registry.Name = "comboSelect_Old_Registry";
            this.comboSelect_Old_Registry.Size = new System.Drawing.Size(272, 21);
            this.comboSelect_Old_Registry.TabIndex = 0;
            // 
            // grpNew_Tree
            // 
            this.grpNew_Tree.Controls.Add(this.txtNew_Tree);
            this.grpNew_Tree.Controls.Add(this.lblMain_Reg);
            this.grpNew_Tree.Enabled = false;
            this.grpNew_Tree.Location = new System.Drawing.Point(36, 104);
            this.grpNew_Tree.Name = "grpNew_Tree";
            this.grpNew_Tree.Size = new System.Drawing.Size(296, 66);
            this.grpNew_Tree.TabIndex = 3;
            this.grpNew_Tree.TabStop = false;
            // 
            // txtNew_Tree
            // 
            this.txtNew_Tree.Location = new System.Drawing.Point(104, 24);
            this.txtNew_Tree.Name = "txtNew_Tree";
            this.txtNew_Tree.Size = new System.Drawing.Size(180, 20);
            this.txtNew_Tree.TabIndex = 0;
            this.txtNew_Tree.Text = "";
            // 
            // lblMain_Reg
            // 
            this.lblMain_Reg.AutoSize = true;
            this.lblMain_Reg.Location = new System.Drawing.Point(8, 24);
            this.lblMain_Reg.Name = "lblMain_Reg";
            this.lblMain_Reg.Size = new System.Drawing.Size(0, 16);
            this.lblMain_Reg.TabIndex = 0;
            this.lblMain_Reg.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(168, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(256, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSaveRegistry
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(346, 218);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpNew_Tree);
            this.Controls.Add(this.grpOld_Tree);
            this.Controls.Add(this.radNew_Tree);
            this.Controls.Add(this.radOld_Tree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSaveRegistry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormSaveRegistry_Load);
            this.grpOld_Tree.ResumeLayout(false);
            this.grpNew_Tree.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void FormSaveRegistry_Load(object sender, EventArgs e)
        {
            // Starts as canceled so closing the window any way other than a completed OK reports a
            // cancel.
            intCanceled = true;
            // Moves the text box left and widens it to sit just after the "DormeRo-" prefix label.
            txtNew_Tree.Location = new System.Drawing.Point(59, 24);
            txtNew_Tree.Size = new System.Drawing.Size(221, 20);
            grpOld_Tree.Text = "Save to an Existing " + SubMain.Display_Name + " Settings Tree";
            grpNew_Tree.Text = "Save to a New " + SubMain.Display_Name + " Settings Tree";
            lblMain_Reg.Text = "DormeRo-";

            string[] RegistrySubtrees = CS_Utility_Lib.RegistryUtils.OpenRegKey
                                            (RegistryHive.LocalMachine, "SOFTWARE", false, false).GetSubKeyNames();
            for (int i = 0; i < RegistrySubtrees.Length; i++)
            {
                // Matches names whose text before the first hyphen is exactly "DormeRo", e.g.
                // "DormeRo" or "DormeRo-Lobby", but not "DormeRoX-1", in any case, as registry
                // key names are.
                if (string.Equals(RegistrySubtrees[i].Split('-')[0], "DormeRo", StringComparison.OrdinalIgnoreCase))
                    comboSelect_Old_Registry.Items.Add(RegistrySubtrees[i]);
            }

            // FindStringExact returns -1 when the current location is not in the list, which
            // leaves nothing selected.
            comboSelect_Old_Registry.SelectedIndex = comboSelect_Old_Registry.FindStringExact(SubMain.reg_location);
        }

        private void radOld_Tree_CheckedChanged(object sender, EventArgs e)
        {
            // Only radOld_Tree has this handler, but the two radio buttons share a container and
            // toggle together, so one event refreshes both groups.
            grpOld_Tree.Enabled = radOld_Tree.Checked;
            grpNew_Tree.Enabled = radNew_Tree.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string save_location;

            if (radOld_Tree.Checked == true)
            {
                // With no existing tree selected, OK does nothing, the dialog stays open and
                // Canceled stays true.
                if (comboSelect_Old_Registry.SelectedItem == null)
                    return;
                save_location = comboSelect_Old_Registry.SelectedItem.ToString();
            }
            else if (radNew_Tree.Checked == true)
            {
                // A new tree name is the prefix plus the typed text, e.g. "DormeRo-" + "Lobby"
                // gives "DormeRo-Lobby".
                save_location = lblMain_Reg.Text + txtNew_Tree.Text;
            }
            else
            {
                // Fallback when neither radio button is checked, which keeps the current location.
                save_location = SubMain.reg_location;
            }

            // The dialog needs an Owner, because the owner's name decides which setting is
            // written.
            if (this.Owner.Name == "FormConfigPrefs")
            {
                SubMain.default_save = save_location;
            }
            else
            {
                SubMain.reg_location = save_location;
            }

            // Set just before closing so only a completed OK clears the canceled flag.
            intCanceled = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            intCanceled = true;
            this.Close();
        }
    }
}
