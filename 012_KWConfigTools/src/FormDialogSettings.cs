/*
 * Edits the font, colors, text alignment and timeout used for dialogs, and previews them on
 * txtSample. Font and color values are kept as text in hidden labels whose TextChanged handlers
 * rebuild the sample's font or colors, so anything that rewrites a label also refreshes the
 * preview. The font and color buttons seed the standard dialogs from those labels and write the
 * results back. Load fills the form from the settings object, and OK hands the form back to it for
 * validation and saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
	internal class FormDialogSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtSample;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.Label lblTextAlign;
		private System.Windows.Forms.ComboBox comboTextAlign;
		private System.Windows.Forms.FontDialog fontSelect;
		private System.Windows.Forms.ColorDialog colorSelect;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnFontColor;
		/// <summary>
		/// This label and the hidden labels below it through lblFontWeight hold the settings as
		/// text: font name, Win32 colors, comma-separated custom colors, point size and weight.
		/// </summary>
		private System.Windows.Forms.Label lblFontName;
		private System.Windows.Forms.Label lblFontColor;
		private System.Windows.Forms.Label lblBackColor;
		private System.Windows.Forms.Label lblCustomColors;
		private System.Windows.Forms.Label lblFontSize;
		private System.Windows.Forms.Label lblFontWeight;
		private System.Windows.Forms.NumericUpDown numDialogTimeout;
		private System.Windows.Forms.Label lblDialogTimeout;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal FormDialogSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeComponent sets each label's Text before wiring its handler, so the
			// designer defaults never reach the preview on their own; these calls apply them once.
			// Weight goes last because the name and size handlers build fonts without a style,
			// which drops bold.
			lblBackColor_TextChanged ( this, null );
			lblFontColor_TextChanged ( this, null );
			lblFontName_TextChanged ( this, null );
			lblFontSize_TextChanged ( this, null );
			lblFontWeight_TextChanged ( this, null );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormDialogSettings));
            this.txtSample = new System.Windows.Forms.TextBox();
            this.lblSample = new System.Windows.Forms.Label();
            this.lblTextAlign = new System.Windows.Forms.Label();
            this.comboTextAlign = new System.Windows.Forms.ComboBox();
            this.fontSelect = new System.Windows.Forms.FontDialog();
            this.colorSelect = new System.Windows.Forms.ColorDialog();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.lblFontName = new System.Windows.Forms.Label();
            this.lblFontColor = new System.Windows.Forms.Label();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.lblCustomColors = new System.Windows.Forms.Label();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.lblFontWeight = new System.Windows.Forms.Label();
            this.numDialogTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblDialogTimeout = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numDialogTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSample
            // 
            this.txtSample.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.txtSample.Location = new System.Drawing.Point(8, 32);
            this.txtSample.Multiline = true;
            this.txtSample.Name = "txtSample";
            this.txtSample.Size = new System.Drawing.Size(400, 64);
            this.txtSample.TabIndex = 100;
            this.txtSample.TabStop = false;
            this.txtSample.Text = "This is sample text using your dialog settings.";
            // 
            // lblSample
            // 
            this.lblSample.AutoSize = true;
            this.lblSample.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSample.Location = new System.Drawing.Point(8, 8);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new System.Drawing.Size(84, 18);
            this.lblSample.TabIndex = 1;
            this.lblSample.Text = "Sample Text:";
            this.lblSample.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblTextAlign
            // 
            this.lblTextAlign.AutoSize = true;
            this.lblTextAlign.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblTextAlign.Location = new System.Drawing.Point(8, 104);
            this.lblTextAlign.Name = "lblTextAlign";
            this.lblTextAlign.Size = new System.Drawing.Size(98, 18);
            this.lblTextAlign.TabIndex = 6;
            this.lblTextAlign.Text = "Text Alignment:";
            this.lblTextAlign.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboTextAlign
            // 
            this.comboTextAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTextAlign.Items.AddRange(new object[] {
            "Left",
            "Center",
            "Right"});
            this.comboTextAlign.Location = new System.Drawing.Point(106, 104);
            this.comboTextAlign.Name = "comboTextAlign";
            this.comboTextAlign.Size = new System.Drawing.Size(104, 21);
            this.comboTextAlign.TabIndex = 0;
            this.comboTextAlign.SelectedIndexChanged += new System.EventHandler(this.comboTextAlign_SelectedIndexChanged);
            // 
            // fontSelect
            // 
            this.fontSelect.AllowScriptChange = false;
            this.fontSelect.AllowSimulations = false;
            this.fontSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.fontSelect.ShowEffects = false;
            // 
            // colorSelect
            // 
            this.colorSelect.AnyColor = true;
            this.colorSelect.FullOpen = true;
            // 
            // btnFont
            // 
            this.btnFont.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnFont.Location = new System.Drawing.Point(214, 104);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(102, 24);
            this.btnFont.TabIndex = 1;
            this.btnFont.Text = "Change Font...";
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnBackColor
            // 
            this.btnBackColor.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnBackColor.Location = new System.Drawing.Point(8, 136);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(184, 24);
            this.btnBackColor.TabIndex = 3;
            this.btnBackColor.Text = "Change Background Color...";
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(352, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(296, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnFontColor
            // 
            this.btnFontColor.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnFontColor.Location = new System.Drawing.Point(320, 104);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(86, 24);
            this.btnFontColor.TabIndex = 2;
            this.btnFontColor.Text = "Font Color...";
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // lblFontName
            // 
            this.lblFontName.Location = new System.Drawing.Point(120, 8);
            this.lblFontName.Name = "lblFontName";
            this.lblFontName.Size = new System.Drawing.Size(24, 16);
            this.lblFontName.TabIndex = 13;
            this.lblFontName.Text = "Microsoft Sans Serif";
            this.lblFontName.Visible = false;
            this.lblFontName.TextChanged += new System.EventHandler(this.lblFontName_TextChanged);
            // 
            // lblFontColor
            // 
            this.lblFontColor.Location = new System.Drawing.Point(152, 8);
            this.lblFontColor.Name = "lblFontColor";
            this.lblFontColor.Size = new System.Drawing.Size(24, 16);
            this.lblFontColor.TabIndex = 14;
            this.lblFontColor.Text = "0";
            this.lblFontColor.Visible = false;
            this.lblFontColor.TextChanged += new System.EventHandler(this.lblFontColor_TextChanged);
            // 
            // lblBackColor
            // 
            this.lblBackColor.Location = new System.Drawing.Point(184, 8);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(24, 16);
            this.lblBackColor.TabIndex = 15;
            this.lblBackColor.Text = "13160660";
            this.lblBackColor.Visible = false;
            this.lblBackColor.TextChanged += new System.EventHandler(this.lblBackColor_TextChanged);
            // 
            // lblCustomColors
            // 
            this.lblCustomColors.Location = new System.Drawing.Point(216, 8);
            this.lblCustomColors.Name = "lblCustomColors";
            this.lblCustomColors.Size = new System.Drawing.Size(24, 16);
            this.lblCustomColors.TabIndex = 16;
            this.lblCustomColors.Text = "16777215";
            this.lblCustomColors.Visible = false;
            // 
            // lblFontSize
            // 
            this.lblFontSize.Location = new System.Drawing.Point(96, 8);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(24, 16);
            this.lblFontSize.TabIndex = 101;
            this.lblFontSize.Text = "8";
            this.lblFontSize.Visible = false;
            this.lblFontSize.TextChanged += new System.EventHandler(this.lblFontSize_TextChanged);
            // 
            // lblFontWeight
            // 
            this.lblFontWeight.Location = new System.Drawing.Point(256, 8);
            this.lblFontWeight.Name = "lblFontWeight";
            this.lblFontWeight.Size = new System.Drawing.Size(24, 16);
            this.lblFontWeight.TabIndex = 102;
            this.lblFontWeight.Text = "400";
            this.lblFontWeight.Visible = false;
            this.lblFontWeight.TextChanged += new System.EventHandler(this.lblFontWeight_TextChanged);
            // 
            // numDialogTimeout
            // 
            this.numDialogTimeout.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numDialogTimeout.Location = new System.Drawing.Point(312, 138);
            this.numDialogTimeout.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numDialogTimeout.Name = "numDialogTimeout";
            this.numDialogTimeout.Size = new System.Drawing.Size(56, 20);
            this.numDialogTimeout.TabIndex = 4;
            this.numDialogTimeout.Tag = "";
            // 
            // lblDialogTimeout
            // 
            this.lblDialogTimeout.AutoSize = true;
            this.lblDialogTimeout.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDialogTimeout.Location = new System.Drawing.Point(216, 140);
            this.lblDialogTimeout.Name = "lblDialogTimeout";
            this.lblDialogTimeout.Size = new System.Drawing.Size(99, 18);
            this.lblDialogTimeout.TabIndex = 103;
            this.lblDialogTimeout.Text = "Dialog Timeout:";
            // 
            // FormDialogSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 202);
            this.Controls.Add(this.numDialogTimeout);
            this.Controls.Add(this.lblDialogTimeout);
            this.Controls.Add(this.lblTextAlign);
            this.Controls.Add(this.lblSample);
            this.Controls.Add(this.txtSample);
            this.Controls.Add(this.lblFontWeight);
            this.Controls.Add(this.lblFontSize);
            this.Controls.Add(this.lblCustomColors);
            this.Controls.Add(this.lblBackColor);
            this.Controls.Add(this.lblFontColor);
            this.Controls.Add(this.lblFontName);
            this.Controls.Add(this.btnFontColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.comboTextAlign);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDialogSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$text$ Dialog Settings";
            this.Load += new System.EventHandler(this.FormDialogSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numDialogTimeout)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			System.Drawing.FontFamily fam = Utils.GetFontFamily(lblFontName.Text);
			float size = (float)Convert.ToDecimal ( lblFontSize.Text );

			int weight = Convert.ToInt32(lblFontWeight.Text);
			FontStyle style = FontStyle.Regular;

			// A weight below 700 counts as regular and anything else as bold, e.g. 600 gives
			// Regular and 800 gives Bold.
			if(weight < 700)	//400 = Normal, 700 = Bold
				style = FontStyle.Regular;
			else
				style = FontStyle.Bold;

			try
			{
				// Bold is used only if the family has it. A family with only bold italic gets that
				// instead, and every other case takes the family's regular face.
				if (style == FontStyle.Bold && fam.IsStyleAvailable(style))
				{
					fontSelect.Font = new Font(fam, size, style);
				}
				else if (style == FontStyle.Bold && fam.IsStyleAvailable(style | FontStyle.Italic))
				{
					fontSelect.Font = new Font(fam, size, style | FontStyle.Italic);
				}
				else
				{
					fontSelect.Font = new Font(fam,size);
				}
			}
			catch
			{
				// Font construction throws on, e.g., a size of zero or less or a family without
				// the needed style. The fallback keeps a positive size and otherwise uses 10.
				Utils.LogEvent (	"DormeRo Config Tool",
					"Invalid Font Settings encountered in FormDialogSettings.btnFont_Click().\r\n" +
					"Defaulting to Sans Serif.", 1 );
				fontSelect.Font = new Font ( FontFamily.GenericSansSerif, size > 0 ? size : 10 );
			}
			// The dialog result is not checked: after Cancel the dialog still holds the font set
			// above, so the labels are rewritten from that font.
			fontSelect.ShowDialog(this);

			lblFontName.Text = fontSelect.Font.FontFamily.Name;
			// Stored as whole points, e.g. 9.75 becomes 10; decimal rounding takes halves to the
			// even number, so 10.5 becomes 10.
			lblFontSize.Text = ( (int)Math.Round ( (decimal)fontSelect.Font.Size, 0 ) ).ToString ( );
			// Only bold is kept, as weight 700 or 400; italic is not stored.
			if((fontSelect.Font.Style & FontStyle.Bold) == FontStyle.Bold)
				lblFontWeight.Text = "700";
			else
				lblFontWeight.Text = "400";
		}

		private void btnBackColor_Click(object sender, System.EventArgs e)
		{
			// Loading before the dialog and saving after it keeps user-defined custom colors in
			// lblCustomColors between openings.
			LoadCustomColors();
			colorSelect.Color = ColorTranslator.FromWin32(Convert.ToInt32(lblBackColor.Text, SubMain.NumberFormat ));
			colorSelect.ShowDialog(this);
			// ToWin32 drops alpha, e.g. pure red is stored as 255; the label change then repaints
			// the sample.
			lblBackColor.Text = ColorTranslator.ToWin32(colorSelect.Color).ToString();
			SaveCustomColors();
		}

		private void btnFontColor_Click(object sender, System.EventArgs e)
		{
			LoadCustomColors();
			colorSelect.Color = ColorTranslator.FromWin32(Convert.ToInt32(lblFontColor.Text, SubMain.NumberFormat ));
			colorSelect.ShowDialog(this);
			lblFontColor.Text = ColorTranslator.ToWin32(colorSelect.Color).ToString();
			SaveCustomColors();
		}

		/// <summary>
		/// This loads the custom colors from the lblCustomColors control
		/// into the color dialog's CustomColors property.
		/// </summary>
		private void LoadCustomColors()
		{
			// Blank or whitespace text leaves the dialog's custom colors unchanged.
			if(lblCustomColors.Text.Trim() == String.Empty) return;

			string[] tmpString = lblCustomColors.Text.Split(',');
			int[] tmpArr = new int[tmpString.Length];
			for(int i=0; i<tmpString.Length; ++i)
			{
                // Non-numeric entries become 16777215, e.g. "255,abc" loads as 255 and 16777215.
                if( Utils.IsNumeric(tmpString[i]) ) { tmpArr[i] = Convert.ToInt32(tmpString[i], SubMain.NumberFormat); }
				else tmpArr[i]=16777215;
			}
			colorSelect.CustomColors = tmpArr;
		}

		/// <summary>
		/// This saves the colors currently stored in the color dialog's
		/// CustomColors property into the lblCustomColors label control.
		/// </summary>
		private void SaveCustomColors()
		{
			System.Text.StringBuilder tmpString = new System.Text.StringBuilder();
			foreach(int iColor in colorSelect.CustomColors)
			{
				tmpString.Append(iColor.ToString() + ",");
			}
			// For example, 255 and 0 give "255,0", and no colors give an empty string.
			if(tmpString.Length > 0) // Remove the last comma
				tmpString.Remove(tmpString.Length-1,1);
			lblCustomColors.Text = tmpString.ToString();
		}

		private void lblFontColor_TextChanged(object sender, EventArgs e)
		{
			txtSample.ForeColor = ColorTranslator.FromWin32(Convert.ToInt32 ( lblFontColor.Text, SubMain.NumberFormat ));
		}

		private void lblBackColor_TextChanged(object sender, EventArgs e)
		{
			txtSample.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(lblBackColor.Text, SubMain.NumberFormat ));
		}

		private void comboTextAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 1 centers and 2 right-aligns; anything else, including -1 for no selection,
			// left-aligns.
			switch(comboTextAlign.SelectedIndex)
			{
				case 1:
					txtSample.TextAlign = HorizontalAlignment.Center;
					break;
				case 2:
					txtSample.TextAlign = HorizontalAlignment.Right;
					break;
				default:
					txtSample.TextAlign = HorizontalAlignment.Left;
					break;
			}
		}

		private void lblFontSize_TextChanged(object sender, System.EventArgs e)
		{
			// The new font takes family and size only, so its style resets to regular until
			// lblFontWeight_TextChanged runs again.
			txtSample.Font = new System.Drawing.Font ( txtSample.Font.FontFamily, (float)Convert.ToDecimal ( lblFontSize.Text ) );
		}

		private void lblFontName_TextChanged(object sender, System.EventArgs e)
		{
			txtSample.Font = new System.Drawing.Font ( Utils.GetFontFamily ( lblFontName.Text ), txtSample.Font.Size );
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close ( );
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string strErrors;
			// An empty string means the Dialog tab saved without errors. Otherwise the form stays
			// open so the listed items can be corrected.
			strErrors = SubMain.Settings.Save_Form_Data((int)frmOptTabs.Dialog, null);
			if(strErrors == String.Empty)
				Close();
			else
			{
				MessageBox.Show("The following items have invalid settings:\r\n" + strErrors,
                    "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void FormDialogSettings_Load(object sender, System.EventArgs e)
		{
			// The placeholder in the designer title is replaced before the settings fill the
			// controls.
			Text = Text.Replace ( "$text$", SubMain.Display_Name );
			SubMain.Settings.Populate_Form_Data((int)frmOptTabs.Dialog, null);
		}

		private void lblFontWeight_TextChanged(object sender, System.EventArgs e)
		{
			int weight = Convert.ToInt32(lblFontWeight.Text);
			FontStyle style = new FontStyle();
			if(weight < 700)	//400 = Normal, 700 = Bold
				style = FontStyle.Regular;
			else
				style = FontStyle.Bold;
			txtSample.Font = new Font ( txtSample.Font.FontFamily, txtSample.Font.Size, style );
		}
	}
}
