namespace KW_ConfigTools {
	partial class FormDialerKeypad {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.txtVirtKBPath = new System.Windows.Forms.TextBox();
			this.comboVirtKBPos = new System.Windows.Forms.ComboBox();
			this.numVirtKBHeight = new System.Windows.Forms.NumericUpDown();
			this.numVirtKBWidth = new System.Windows.Forms.NumericUpDown();
			this.numVirtKBX = new System.Windows.Forms.NumericUpDown();
			this.tbOpacity = new System.Windows.Forms.TrackBar();
			this.numVirtKBY = new System.Windows.Forms.NumericUpDown();
			this.lblOpacity = new System.Windows.Forms.Label();
			this.lblVirtKBY = new System.Windows.Forms.Label();
			this.lblOpacity_val = new System.Windows.Forms.Label();
			this.lblVirtKBX = new System.Windows.Forms.Label();
			this.lblVirtKBWidth = new System.Windows.Forms.Label();
			this.lblVirtKBHeight = new System.Windows.Forms.Label();
			this.lblVirtKBPos = new System.Windows.Forms.Label();
			this.btnVirtKBPrev = new System.Windows.Forms.Button();
			this.lblVirtKBPath = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOpacity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBY)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(428, 66);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(510, 66);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 7;
			this.button2.Text = "Cancel";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// txtVirtKBPath
			// 
			this.txtVirtKBPath.Font = new System.Drawing.Font("Arial", 8F);
			this.txtVirtKBPath.Location = new System.Drawing.Point(134, 33);
			this.txtVirtKBPath.Name = "txtVirtKBPath";
			this.txtVirtKBPath.Size = new System.Drawing.Size(370, 20);
			this.txtVirtKBPath.TabIndex = 29;
			// 
			// comboVirtKBPos
			// 
			this.comboVirtKBPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVirtKBPos.Items.AddRange(new object[] {
            "Centered",
            "Bottom",
            "Top",
            "Left-Centered",
            "Right-Centered",
            "Custom"});
			this.comboVirtKBPos.Location = new System.Drawing.Point(318, 2);
			this.comboVirtKBPos.Name = "comboVirtKBPos";
			this.comboVirtKBPos.Size = new System.Drawing.Size(113, 21);
			this.comboVirtKBPos.TabIndex = 18;
			this.comboVirtKBPos.SelectedIndexChanged += new System.EventHandler(this.comboVirtKBPos_SelectedIndexChanged);
			// 
			// numVirtKBHeight
			// 
			this.numVirtKBHeight.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numVirtKBHeight.Location = new System.Drawing.Point(156, 4);
			this.numVirtKBHeight.Maximum = new decimal(new int[] {
            2050,
            0,
            0,
            0});
			this.numVirtKBHeight.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numVirtKBHeight.Name = "numVirtKBHeight";
			this.numVirtKBHeight.Size = new System.Drawing.Size(56, 20);
			this.numVirtKBHeight.TabIndex = 16;
			this.numVirtKBHeight.Value = new decimal(new int[] {
            2050,
            0,
            0,
            0});
			// 
			// numVirtKBWidth
			// 
			this.numVirtKBWidth.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numVirtKBWidth.Location = new System.Drawing.Point(51, 4);
			this.numVirtKBWidth.Maximum = new decimal(new int[] {
            2050,
            0,
            0,
            0});
			this.numVirtKBWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numVirtKBWidth.Name = "numVirtKBWidth";
			this.numVirtKBWidth.Size = new System.Drawing.Size(56, 20);
			this.numVirtKBWidth.TabIndex = 14;
			this.numVirtKBWidth.Value = new decimal(new int[] {
            2050,
            0,
            0,
            0});
			// 
			// numVirtKBX
			// 
			this.numVirtKBX.Enabled = false;
			this.numVirtKBX.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numVirtKBX.Location = new System.Drawing.Point(453, 4);
			this.numVirtKBX.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numVirtKBX.Name = "numVirtKBX";
			this.numVirtKBX.Size = new System.Drawing.Size(56, 20);
			this.numVirtKBX.TabIndex = 25;
			// 
			// tbOpacity
			// 
			this.tbOpacity.AutoSize = false;
			this.tbOpacity.LargeChange = 8;
			this.tbOpacity.Location = new System.Drawing.Point(85, 58);
			this.tbOpacity.Maximum = 255;
			this.tbOpacity.Minimum = 1;
			this.tbOpacity.Name = "tbOpacity";
			this.tbOpacity.Size = new System.Drawing.Size(207, 33);
			this.tbOpacity.TabIndex = 15;
			this.tbOpacity.TickFrequency = 16;
			this.tbOpacity.Value = 255;
			this.tbOpacity.ValueChanged += new System.EventHandler(this.tbOpacity_ValueChanged);
			// 
			// numVirtKBY
			// 
			this.numVirtKBY.Enabled = false;
			this.numVirtKBY.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numVirtKBY.Location = new System.Drawing.Point(529, 4);
			this.numVirtKBY.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numVirtKBY.Name = "numVirtKBY";
			this.numVirtKBY.Size = new System.Drawing.Size(56, 20);
			this.numVirtKBY.TabIndex = 26;
			// 
			// lblOpacity
			// 
			this.lblOpacity.AutoSize = true;
			this.lblOpacity.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblOpacity.Location = new System.Drawing.Point(33, 65);
			this.lblOpacity.Name = "lblOpacity";
			this.lblOpacity.Size = new System.Drawing.Size(57, 16);
			this.lblOpacity.TabIndex = 20;
			this.lblOpacity.Text = "Opacity:";
			this.lblOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVirtKBY
			// 
			this.lblVirtKBY.AutoSize = true;
			this.lblVirtKBY.Enabled = false;
			this.lblVirtKBY.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblVirtKBY.Location = new System.Drawing.Point(508, 9);
			this.lblVirtKBY.Name = "lblVirtKBY";
			this.lblVirtKBY.Size = new System.Drawing.Size(21, 16);
			this.lblVirtKBY.TabIndex = 28;
			this.lblVirtKBY.Text = "Y:";
			this.lblVirtKBY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblOpacity_val
			// 
			this.lblOpacity_val.AutoSize = true;
			this.lblOpacity_val.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblOpacity_val.Location = new System.Drawing.Point(64, 78);
			this.lblOpacity_val.Name = "lblOpacity_val";
			this.lblOpacity_val.Size = new System.Drawing.Size(15, 16);
			this.lblOpacity_val.TabIndex = 22;
			this.lblOpacity_val.Text = "0";
			this.lblOpacity_val.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblOpacity_val.Visible = false;
			this.lblOpacity_val.TextChanged += new System.EventHandler(this.lblOpacity_val_TextChanged);
			// 
			// lblVirtKBX
			// 
			this.lblVirtKBX.AutoSize = true;
			this.lblVirtKBX.Enabled = false;
			this.lblVirtKBX.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblVirtKBX.Location = new System.Drawing.Point(434, 9);
			this.lblVirtKBX.Name = "lblVirtKBX";
			this.lblVirtKBX.Size = new System.Drawing.Size(19, 16);
			this.lblVirtKBX.TabIndex = 27;
			this.lblVirtKBX.Text = "X:";
			this.lblVirtKBX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVirtKBWidth
			// 
			this.lblVirtKBWidth.AutoSize = true;
			this.lblVirtKBWidth.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblVirtKBWidth.Location = new System.Drawing.Point(8, 9);
			this.lblVirtKBWidth.Name = "lblVirtKBWidth";
			this.lblVirtKBWidth.Size = new System.Drawing.Size(46, 16);
			this.lblVirtKBWidth.TabIndex = 17;
			this.lblVirtKBWidth.Text = "Width:";
			this.lblVirtKBWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVirtKBHeight
			// 
			this.lblVirtKBHeight.AutoSize = true;
			this.lblVirtKBHeight.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblVirtKBHeight.Location = new System.Drawing.Point(109, 9);
			this.lblVirtKBHeight.Name = "lblVirtKBHeight";
			this.lblVirtKBHeight.Size = new System.Drawing.Size(49, 16);
			this.lblVirtKBHeight.TabIndex = 19;
			this.lblVirtKBHeight.Text = "Height:";
			this.lblVirtKBHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVirtKBPos
			// 
			this.lblVirtKBPos.AutoSize = true;
			this.lblVirtKBPos.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblVirtKBPos.Location = new System.Drawing.Point(214, 9);
			this.lblVirtKBPos.Name = "lblVirtKBPos";
			this.lblVirtKBPos.Size = new System.Drawing.Size(107, 16);
			this.lblVirtKBPos.TabIndex = 21;
			this.lblVirtKBPos.Text = "Vertical Position:";
			this.lblVirtKBPos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnVirtKBPrev
			// 
			this.btnVirtKBPrev.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVirtKBPrev.Location = new System.Drawing.Point(510, 32);
			this.btnVirtKBPrev.Name = "btnVirtKBPrev";
			this.btnVirtKBPrev.Size = new System.Drawing.Size(75, 23);
			this.btnVirtKBPrev.TabIndex = 24;
			this.btnVirtKBPrev.Text = "Preview...";
			this.btnVirtKBPrev.Click += new System.EventHandler(this.btnVirtKBPrev_Click);
			// 
			// lblVirtKBPath
			// 
			this.lblVirtKBPath.AutoSize = true;
			this.lblVirtKBPath.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblVirtKBPath.Location = new System.Drawing.Point(8, 37);
			this.lblVirtKBPath.Name = "lblVirtKBPath";
			this.lblVirtKBPath.Size = new System.Drawing.Size(127, 16);
			this.lblVirtKBPath.TabIndex = 23;
			this.lblVirtKBPath.Text = "Keyboard URL/Path:";
			this.lblVirtKBPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FormDialerKeypad
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(592, 100);
			this.ControlBox = false;
			this.Controls.Add(this.txtVirtKBPath);
			this.Controls.Add(this.comboVirtKBPos);
			this.Controls.Add(this.numVirtKBHeight);
			this.Controls.Add(this.numVirtKBWidth);
			this.Controls.Add(this.numVirtKBX);
			this.Controls.Add(this.tbOpacity);
			this.Controls.Add(this.numVirtKBY);
			this.Controls.Add(this.lblOpacity);
			this.Controls.Add(this.lblVirtKBY);
			this.Controls.Add(this.lblOpacity_val);
			this.Controls.Add(this.lblVirtKBX);
			this.Controls.Add(this.lblVirtKBWidth);
			this.Controls.Add(this.lblVirtKBHeight);
			this.Controls.Add(this.lblVirtKBPos);
			this.Controls.Add(this.btnVirtKBPrev);
			this.Controls.Add(this.lblVirtKBPath);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormDialerKeypad";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "HTML Dialpad";
			this.Load += new System.EventHandler(this.FormDialerKeypad_Load);
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOpacity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtKBY)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox txtVirtKBPath;
		private System.Windows.Forms.ComboBox comboVirtKBPos;
		private System.Windows.Forms.NumericUpDown numVirtKBHeight;
		private System.Windows.Forms.NumericUpDown numVirtKBWidth;
		private System.Windows.Forms.NumericUpDown numVirtKBX;
		private System.Windows.Forms.TrackBar tbOpacity;
		private System.Windows.Forms.NumericUpDown numVirtKBY;
		private System.Windows.Forms.Label lblOpacity;
		private System.Windows.Forms.Label lblVirtKBY;
		private System.Windows.Forms.Label lblOpacity_val;
		private System.Windows.Forms.Label lblVirtKBX;
		private System.Windows.Forms.Label lblVirtKBWidth;
		private System.Windows.Forms.Label lblVirtKBHeight;
		private System.Windows.Forms.Label lblVirtKBPos;
		private System.Windows.Forms.Button btnVirtKBPrev;
		private System.Windows.Forms.Label lblVirtKBPath;
	}
}
