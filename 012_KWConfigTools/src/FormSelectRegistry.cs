/*
 * Lets the user pick one settings tree from the subkeys of HKEY_LOCAL_MACHINE\SOFTWARE whose names
 * begin with a fixed prefix. The choice is stored in a SubMain static chosen by which form owns
 * the dialog. Callers read Canceled after the dialog closes to learn whether a choice was made.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KW_ConfigTools
{
	internal class FormSelectRegistry : System.Windows.Forms.Form
	{
		private bool intCanceled;
		private System.Windows.Forms.Label lblSelect_Registry;
		private System.Windows.Forms.ComboBox comboSelect_Registry;
		private System.Windows.Forms.Button btnLoad_Registry;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

        internal bool Canceled
        {
            get
            {
                return this.intCanceled;
            }
        }

		internal FormSelectRegistry()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSelectRegistry));
            this.lblSelect_Registry = new System.Windows.Forms.Label();
            this.comboSelect_Registry = new System.Windows.Forms.ComboBox();
            this.btnLoad_Registry = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSelect_Registry
            // 
            this.lblSelect_Registry.AutoSize = true;
            this.lblSelect_Registry.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSelect_Registry.Location = new System.Drawing.Point(4, 8);
            this.lblSelect_Registry.Name = "lblSelect_Registry";
            this.lblSelect_Registry.Size = new System.Drawing.Size(140, 18);
            this.lblSelect_Registry.TabIndex = 7;
            this.lblSelect_Registry.Text = "Select a Settings Tree:";
            this.lblSelect_Registry.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboSelect_Registry
            // 
            this.comboSelect_Registry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSelect_Registry.Location = new System.Drawing.Point(8, 32);
            this.comboSelect_Registry.Name = "comboSelect_Registry";
            this.comboSelect_Registry.Size = new System.Drawing.Size(272, 21);
            this.comboSelect_Registry.TabIndex = 0;
            // 
            // btnLoad_Registry
            // 
            this.btnLoad_Registry.Location = new System.Drawing.Point(120, 64);
            this.btnLoad_Registry.Name = "btnLoad_Registry";
            this.btnLoad_Registry.TabIndex = 1;
            this.btnLoad_Registry.Text = "OK";
            this.btnLoad_Registry.Click += new System.EventHandler(this.btnLoad_Registry_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(204, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSelectRegistry
            // 
            this.AcceptButton = this.btnLoad_Registry;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 98);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLoad_Registry);
            this.Controls.Add(this.comboSelect_Registry);
            this.Controls.Add(this.lblSelect_Registry);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectRegistry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormSelectRegistry_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.intCanceled = true;
			this.Close();
		}

		private void btnLoad_Registry_Click(object sender, System.EventArgs e)
		{
			this.intCanceled = false;
			// Owner must be set when the dialog is shown. The FormConfigPrefs owner sets
			// SubMain.default_load, and any other owner sets SubMain.reg_location. SelectedItem is
			// not null here, because Load selects the first entry or disables this button.
			if (this.Owner.Name == "FormConfigPrefs")
			{
				SubMain.default_load = this.comboSelect_Registry.SelectedItem.ToString();
			}
			else
			{
				SubMain.reg_location = this.comboSelect_Registry.SelectedItem.ToString();
			}
			this.Close();
		}

		private void FormSelectRegistry_Load(object sender, System.EventArgs e)
		{
			// Starts as canceled, so closing by the title bar counts as a cancel.
			intCanceled = true;
			string[] keys = CS_Utility_Lib.RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE", false, false).GetSubKeyNames();
			for (int i = 0;i < keys.Length;i++)
			{
				// Compares only the part before the first '-', ignoring case. A key with no dash
				// matches only when its whole name equals the prefix.
				if (string.Equals(keys[i].Split('-')[0], "DormeRo", StringComparison.OrdinalIgnoreCase))
				{
					this.comboSelect_Registry.Items.Add(keys[i]);
				}
			}
			if (this.comboSelect_Registry.Items.Count > 0)
			{
				this.comboSelect_Registry.SelectedIndex = 0;
			}
			else
			{
				this.btnLoad_Registry.Enabled = false;
			}
		}
	}
}
