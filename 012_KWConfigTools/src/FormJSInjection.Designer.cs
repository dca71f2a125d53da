namespace KW_ConfigTools {
	partial class FormJSInjection {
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
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txt1 = new System.Windows.Forms.TextBox();
			this.lbl1 = new System.Windows.Forms.Label();
			this.txt2 = new System.Windows.Forms.TextBox();
			this.lbl2 = new System.Windows.Forms.Label();
			this.txt3 = new System.Windows.Forms.TextBox();
			this.lbl3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(506, 355);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(55, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(445, 355);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(55, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txt1
			// 
			this.txt1.AcceptsReturn = true;
			this.txt1.AcceptsTab = true;
			this.txt1.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txt1.Location = new System.Drawing.Point(5, 25);
			this.txt1.Multiline = true;
			this.txt1.Name = "txt1";
			this.txt1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txt1.Size = new System.Drawing.Size(556, 90);
			this.txt1.TabIndex = 13;
			this.txt1.WordWrap = false;
			// 
			// lbl1
			// 
			this.lbl1.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lbl1.Location = new System.Drawing.Point(5, 1);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(144, 23);
			this.lbl1.TabIndex = 12;
			this.lbl1.Text = "Immediate Injection:";
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txt2
			// 
			this.txt2.AcceptsReturn = true;
			this.txt2.AcceptsTab = true;
			this.txt2.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txt2.Location = new System.Drawing.Point(5, 141);
			this.txt2.Multiline = true;
			this.txt2.Name = "txt2";
			this.txt2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txt2.Size = new System.Drawing.Size(556, 90);
			this.txt2.TabIndex = 11;
			this.txt2.WordWrap = false;
			// 
			// lbl2
			// 
			this.lbl2.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lbl2.Location = new System.Drawing.Point(5, 117);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(186, 23);
			this.lbl2.TabIndex = 10;
			this.lbl2.Text = "Document Ready Injection:";
			this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txt3
			// 
			this.txt3.AcceptsReturn = true;
			this.txt3.AcceptsTab = true;
			this.txt3.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txt3.Location = new System.Drawing.Point(5, 256);
			this.txt3.Multiline = true;
			this.txt3.Name = "txt3";
			this.txt3.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txt3.Size = new System.Drawing.Size(556, 90);
			this.txt3.TabIndex = 9;
			this.txt3.WordWrap = false;
			// 
			// lbl3
			// 
			this.lbl3.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lbl3.Location = new System.Drawing.Point(5, 232);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(281, 23);
			this.lbl3.TabIndex = 8;
			this.lbl3.Text = "Document Ready No Script Tag Injection:";
			this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FormJSInjection
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(565, 381);
			this.Controls.Add(this.txt1);
			this.Controls.Add(this.lbl1);
			this.Controls.Add(this.txt2);
			this.Controls.Add(this.lbl2);
			this.Controls.Add(this.txt3);
			this.Controls.Add(this.lbl3);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormJSInjection";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "JavaScript Injection";
			this.Load += new System.EventHandler(this.FormJSInjection_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txt1;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.TextBox txt2;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.TextBox txt3;
		private System.Windows.Forms.Label lbl3;
	}
}
