namespace KW_ConfigTools
{
    partial class FormVirtKbdAddEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpVirt_Keyboard = new System.Windows.Forms.GroupBox();
            this.chkShowCloseBox = new System.Windows.Forms.CheckBox();
            this.numVirtKBX = new System.Windows.Forms.NumericUpDown();
            this.numVirtKBY = new System.Windows.Forms.NumericUpDown();
            this.lblVirtKBY = new System.Windows.Forms.Label();
            this.lblVirtKBX = new System.Windows.Forms.Label();
            this.numVirtKBWidth = new System.Windows.Forms.NumericUpDown();
            this.numVirtKBHeight = new System.Windows.Forms.NumericUpDown();
            this.comboVirtKBPath = new System.Windows.Forms.ComboBox();
            this.btnVirtKBPrev = new System.Windows.Forms.Button();
            this.lblVirtKBPath = new System.Windows.Forms.Label();
            this.comboVirtKBPos = new System.Windows.Forms.ComboBox();
            this.lblVirtKBPos = new System.Windows.Forms.Label();
            this.lblVirtKBHeight = new System.Windows.Forms.Label();
            this.lblVirtKBWidth = new System.Windows.Forms.Label();
            this.grpPages = new System.Windows.Forms.GroupBox();
            this.lblAccess_Type = new System.Windows.Forms.Label();
            this.comboAccess_Type = new System.Windows.Forms.ComboBox();
            this.btnEditPage = new System.Windows.Forms.Button();
            this.btnDelPage = new System.Windows.Forms.Button();
            this.btnAddPage = new System.Windows.Forms.Button();
            this.lvVKAccess = new System.Windows.Forms.ListView();
            this.colNum = new System.Windows.Forms.ColumnHeader();
            this.colPage = new System.Windows.Forms.ColumnHeader();
            this.txtVKElement = new System.Windows.Forms.TextBox();
            this.lblVKElement = new System.Windows.Forms.Label();
            this.txtVKDesc = new System.Windows.Forms.TextBox();
            this.lblVKDesc = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.grpVirt_Keyboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBHeight)).BeginInit();
            this.grpPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnCancel.Location = new System.Drawing.Point(514, 456);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnOK.Location = new System.Drawing.Point(426, 456);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpVirt_Keyboard
            // 
            this.grpVirt_Keyboard.Controls.Add(this.chkShowCloseBox);
            this.grpVirt_Keyboard.Controls.Add(this.numVirtKBX);
            this.grpVirt_Keyboard.Controls.Add(this.numVirtKBY);
            this.grpVirt_Keyboard.Controls.Add(this.lblVirtKBY);
            this.grpVirt_Keyboard.Controls.Add(this.lblVirtKBX);
            this.grpVirt_Keyboard.Controls.Add(this.numVirtKBWidth);
            this.grpVirt_Keyboard.Controls.Add(this.numVirtKBHeight);
            this.grpVirt_Keyboard.Controls.Add(this.comboVirtKBPath);
            this.grpVirt_Keyboard.Controls.Add(this.btnVirtKBPrev);
            this.grpVirt_Keyboard.Controls.Add(this.lblVirtKBPath);
            this.grpVirt_Keyboard.Controls.Add(this.comboVirtKBPos);
            this.grpVirt_Keyboard.Controls.Add(this.lblVirtKBPos);
            this.grpVirt_Keyboard.Controls.Add(this.lblVirtKBHeight);
            this.grpVirt_Keyboard.Controls.Add(this.lblVirtKBWidth);
            this.grpVirt_Keyboard.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpVirt_Keyboard.Location = new System.Drawing.Point(2, 53);
            this.grpVirt_Keyboard.Name = "grpVirt_Keyboard";
            this.grpVirt_Keyboard.Size = new System.Drawing.Size(588, 100);
            this.grpVirt_Keyboard.TabIndex = 2;
            this.grpVirt_Keyboard.TabStop = false;
            this.grpVirt_Keyboard.Text = "Keyboard Settings";
            // 
            // chkShowCloseBox
            // 
            this.chkShowCloseBox.AutoSize = true;
            this.chkShowCloseBox.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkShowCloseBox.Location = new System.Drawing.Point(5, 42);
            this.chkShowCloseBox.Name = "chkShowCloseBox";
            this.chkShowCloseBox.Size = new System.Drawing.Size(173, 20);
            this.chkShowCloseBox.TabIndex = 17;
            this.chkShowCloseBox.Text = "Show Window Close Box";
            // 
            // numVirtKBX
            // 
            this.numVirtKBX.Enabled = false;
            this.numVirtKBX.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVirtKBX.Location = new System.Drawing.Point(447, 14);
            this.numVirtKBX.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numVirtKBX.Name = "numVirtKBX";
            this.numVirtKBX.Size = new System.Drawing.Size(56, 21);
            this.numVirtKBX.TabIndex = 13;
            // 
            // numVirtKBY
            // 
            this.numVirtKBY.Enabled = false;
            this.numVirtKBY.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVirtKBY.Location = new System.Drawing.Point(523, 15);
            this.numVirtKBY.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numVirtKBY.Name = "numVirtKBY";
            this.numVirtKBY.Size = new System.Drawing.Size(56, 21);
            this.numVirtKBY.TabIndex = 14;
            // 
            // lblVirtKBY
            // 
            this.lblVirtKBY.AutoSize = true;
            this.lblVirtKBY.Enabled = false;
            this.lblVirtKBY.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVirtKBY.Location = new System.Drawing.Point(502, 17);
            this.lblVirtKBY.Name = "lblVirtKBY";
            this.lblVirtKBY.Size = new System.Drawing.Size(20, 16);
            this.lblVirtKBY.TabIndex = 16;
            this.lblVirtKBY.Text = "Y:";
            this.lblVirtKBY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVirtKBX
            // 
            this.lblVirtKBX.AutoSize = true;
            this.lblVirtKBX.Enabled = false;
            this.lblVirtKBX.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVirtKBX.Location = new System.Drawing.Point(428, 16);
            this.lblVirtKBX.Name = "lblVirtKBX";
            this.lblVirtKBX.Size = new System.Drawing.Size(19, 16);
            this.lblVirtKBX.TabIndex = 15;
            this.lblVirtKBX.Text = "X:";
            this.lblVirtKBX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numVirtKBWidth
            // 
            this.numVirtKBWidth.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVirtKBWidth.Location = new System.Drawing.Point(45, 15);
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
            this.numVirtKBWidth.Size = new System.Drawing.Size(56, 21);
            this.numVirtKBWidth.TabIndex = 1;
            this.numVirtKBWidth.Value = new decimal(new int[] {
            2050,
            0,
            0,
            0});
            // 
            // numVirtKBHeight
            // 
            this.numVirtKBHeight.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVirtKBHeight.Location = new System.Drawing.Point(150, 15);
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
            this.numVirtKBHeight.Size = new System.Drawing.Size(56, 21);
            this.numVirtKBHeight.TabIndex = 2;
            this.numVirtKBHeight.Value = new decimal(new int[] {
            2050,
            0,
            0,
            0});
            // 
            // comboVirtKBPath
            // 
            this.comboVirtKBPath.Font = new System.Drawing.Font("Arial", 8F);
            this.comboVirtKBPath.Location = new System.Drawing.Point(129, 66);
            this.comboVirtKBPath.Name = "comboVirtKBPath";
            this.comboVirtKBPath.Size = new System.Drawing.Size(367, 22);
            this.comboVirtKBPath.TabIndex = 4;
            // 
            // btnVirtKBPrev
            // 
            this.btnVirtKBPrev.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVirtKBPrev.Location = new System.Drawing.Point(504, 66);
            this.btnVirtKBPrev.Name = "btnVirtKBPrev";
            this.btnVirtKBPrev.Size = new System.Drawing.Size(75, 23);
            this.btnVirtKBPrev.TabIndex = 5;
            this.btnVirtKBPrev.Text = "Preview...";
            this.btnVirtKBPrev.Click += new System.EventHandler(this.btnVirtKBPrev_Click);
            // 
            // lblVirtKBPath
            // 
            this.lblVirtKBPath.AutoSize = true;
            this.lblVirtKBPath.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVirtKBPath.Location = new System.Drawing.Point(2, 66);
            this.lblVirtKBPath.Name = "lblVirtKBPath";
            this.lblVirtKBPath.Size = new System.Drawing.Size(127, 16);
            this.lblVirtKBPath.TabIndex = 6;
            this.lblVirtKBPath.Text = "Keyboard URL/Path:";
            this.lblVirtKBPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            "Custom",
            "Docked Bottom"});
            this.comboVirtKBPos.Location = new System.Drawing.Point(312, 13);
            this.comboVirtKBPos.Name = "comboVirtKBPos";
            this.comboVirtKBPos.Size = new System.Drawing.Size(113, 23);
            this.comboVirtKBPos.TabIndex = 3;
            this.comboVirtKBPos.SelectedIndexChanged += new System.EventHandler(this.comboVirtKBPos_SelectedIndexChanged);
            // 
            // lblVirtKBPos
            // 
            this.lblVirtKBPos.AutoSize = true;
            this.lblVirtKBPos.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVirtKBPos.Location = new System.Drawing.Point(208, 16);
            this.lblVirtKBPos.Name = "lblVirtKBPos";
            this.lblVirtKBPos.Size = new System.Drawing.Size(106, 16);
            this.lblVirtKBPos.TabIndex = 5;
            this.lblVirtKBPos.Text = "Vertical Position:";
            this.lblVirtKBPos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVirtKBHeight
            // 
            this.lblVirtKBHeight.AutoSize = true;
            this.lblVirtKBHeight.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVirtKBHeight.Location = new System.Drawing.Point(103, 17);
            this.lblVirtKBHeight.Name = "lblVirtKBHeight";
            this.lblVirtKBHeight.Size = new System.Drawing.Size(49, 16);
            this.lblVirtKBHeight.TabIndex = 4;
            this.lblVirtKBHeight.Text = "Height:";
            this.lblVirtKBHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVirtKBWidth
            // 
            this.lblVirtKBWidth.AutoSize = true;
            this.lblVirtKBWidth.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVirtKBWidth.Location = new System.Drawing.Point(2, 17);
            this.lblVirtKBWidth.Name = "lblVirtKBWidth";
            this.lblVirtKBWidth.Size = new System.Drawing.Size(46, 16);
            this.lblVirtKBWidth.TabIndex = 3;
            this.lblVirtKBWidth.Text = "Width:";
            this.lblVirtKBWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpPages
            // 
            this.grpPages.Controls.Add(this.lblAccess_Type);
            this.grpPages.Controls.Add(this.comboAccess_Type);
            this.grpPages.Controls.Add(this.btnEditPage);
            this.grpPages.Controls.Add(this.btnDelPage);
            this.grpPages.Controls.Add(this.btnAddPage);
            this.grpPages.Controls.Add(this.lvVKAccess);
            this.grpPages.Controls.Add(this.txtVKElement);
            this.grpPages.Controls.Add(this.lblVKElement);
            this.grpPages.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpPages.Location = new System.Drawing.Point(2, 157);
            this.grpPages.Name = "grpPages";
            this.grpPages.Size = new System.Drawing.Size(588, 296);
            this.grpPages.TabIndex = 3;
            this.grpPages.TabStop = false;
            this.grpPages.Text = "Page Listing";
            // 
            // lblAccess_Type
            // 
            this.lblAccess_Type.AutoSize = true;
            this.lblAccess_Type.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccess_Type.Location = new System.Drawing.Point(331, 12);
            this.lblAccess_Type.Name = "lblAccess_Type";
            this.lblAccess_Type.Size = new System.Drawing.Size(87, 16);
            this.lblAccess_Type.TabIndex = 14;
            this.lblAccess_Type.Text = "Access Type:";
            this.lblAccess_Type.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboAccess_Type
            // 
            this.comboAccess_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAccess_Type.Items.AddRange(new object[] {
            "Allow List",
            "Revoke List"});
            this.comboAccess_Type.Location = new System.Drawing.Point(419, 12);
            this.comboAccess_Type.Name = "comboAccess_Type";
            this.comboAccess_Type.Size = new System.Drawing.Size(160, 23);
            this.comboAccess_Type.TabIndex = 2;
            // 
            // btnEditPage
            // 
            this.btnEditPage.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnEditPage.Location = new System.Drawing.Point(253, 266);
            this.btnEditPage.Name = "btnEditPage";
            this.btnEditPage.Size = new System.Drawing.Size(112, 23);
            this.btnEditPage.TabIndex = 4;
            this.btnEditPage.Text = "Edit Selected...";
            this.btnEditPage.UseVisualStyleBackColor = true;
            this.btnEditPage.Click += new System.EventHandler(this.btnEditPage_Click);
            // 
            // btnDelPage
            // 
            this.btnDelPage.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnDelPage.Location = new System.Drawing.Point(466, 266);
            this.btnDelPage.Name = "btnDelPage";
            this.btnDelPage.Size = new System.Drawing.Size(115, 23);
            this.btnDelPage.TabIndex = 6;
            this.btnDelPage.Text = "Delete Selected";
            this.btnDelPage.UseVisualStyleBackColor = true;
            this.btnDelPage.Click += new System.EventHandler(this.btnDelPage_Click);
            // 
            // btnAddPage
            // 
            this.btnAddPage.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnAddPage.Location = new System.Drawing.Point(371, 266);
            this.btnAddPage.Name = "btnAddPage";
            this.btnAddPage.Size = new System.Drawing.Size(89, 23);
            this.btnAddPage.TabIndex = 5;
            this.btnAddPage.Text = "Add New...";
            this.btnAddPage.UseVisualStyleBackColor = true;
            this.btnAddPage.Click += new System.EventHandler(this.btnAddPage_Click);
            // 
            // lvVKAccess
            // 
            this.lvVKAccess.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNum,
            this.colPage});
            this.lvVKAccess.FullRowSelect = true;
            this.lvVKAccess.GridLines = true;
            this.lvVKAccess.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvVKAccess.HideSelection = false;
            this.lvVKAccess.Location = new System.Drawing.Point(5, 39);
            this.lvVKAccess.MultiSelect = false;
            this.lvVKAccess.Name = "lvVKAccess";
            this.lvVKAccess.Size = new System.Drawing.Size(577, 221);
            this.lvVKAccess.TabIndex = 3;
            this.lvVKAccess.UseCompatibleStateImageBehavior = false;
            this.lvVKAccess.View = System.Windows.Forms.View.Details;
            this.lvVKAccess.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvVKAccess_ItemSelectionChanged);
            this.lvVKAccess.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvVKAccess_KeyDown);
            this.lvVKAccess.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvVKAccess_MouseDoubleClick);
            // 
            // colNum
            // 
            this.colNum.Text = "";
            this.colNum.Width = 30;
            // 
            // colPage
            // 
            this.colPage.Text = "Page";
            this.colPage.Width = 543;
            // 
            // txtVKElement
            // 
            this.txtVKElement.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVKElement.Location = new System.Drawing.Point(144, 12);
            this.txtVKElement.Name = "txtVKElement";
            this.txtVKElement.Size = new System.Drawing.Size(167, 21);
            this.txtVKElement.TabIndex = 1;
            // 
            // lblVKElement
            // 
            this.lblVKElement.AutoSize = true;
            this.lblVKElement.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVKElement.Location = new System.Drawing.Point(6, 17);
            this.lblVKElement.Name = "lblVKElement";
            this.lblVKElement.Size = new System.Drawing.Size(132, 16);
            this.lblVKElement.TabIndex = 7;
            this.lblVKElement.Text = "Web Form Control Id:";
            this.lblVKElement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVKDesc
            // 
            this.txtVKDesc.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVKDesc.Location = new System.Drawing.Point(122, 26);
            this.txtVKDesc.Name = "txtVKDesc";
            this.txtVKDesc.Size = new System.Drawing.Size(468, 21);
            this.txtVKDesc.TabIndex = 1;
            // 
            // lblVKDesc
            // 
            this.lblVKDesc.AutoSize = true;
            this.lblVKDesc.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVKDesc.Location = new System.Drawing.Point(4, 28);
            this.lblVKDesc.Name = "lblVKDesc";
            this.lblVKDesc.Size = new System.Drawing.Size(112, 16);
            this.lblVKDesc.TabIndex = 13;
            this.lblVKDesc.Text = "Entry Description:";
            this.lblVKDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDomain
            // 
            this.txtDomain.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDomain.Location = new System.Drawing.Point(122, 2);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(468, 21);
            this.txtDomain.TabIndex = 0;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDomain.Location = new System.Drawing.Point(22, 2);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(94, 16);
            this.lblDomain.TabIndex = 15;
            this.lblDomain.Text = "Domain Name:";
            this.lblDomain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormVirtKbdAddEdit
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 482);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.txtVKDesc);
            this.Controls.Add(this.lblVKDesc);
            this.Controls.Add(this.grpPages);
            this.Controls.Add(this.grpVirt_Keyboard);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormVirtKbdAddEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormVirtKbdAddEdit_Load);
            this.grpVirt_Keyboard.ResumeLayout(false);
            this.grpVirt_Keyboard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirtKBHeight)).EndInit();
            this.grpPages.ResumeLayout(false);
            this.grpPages.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpVirt_Keyboard;
        private System.Windows.Forms.NumericUpDown numVirtKBWidth;
        private System.Windows.Forms.NumericUpDown numVirtKBHeight;
        private System.Windows.Forms.ComboBox comboVirtKBPath;
        private System.Windows.Forms.Button btnVirtKBPrev;
        private System.Windows.Forms.Label lblVirtKBPath;
        private System.Windows.Forms.ComboBox comboVirtKBPos;
        private System.Windows.Forms.Label lblVirtKBPos;
        private System.Windows.Forms.Label lblVirtKBHeight;
        private System.Windows.Forms.Label lblVirtKBWidth;
        private System.Windows.Forms.GroupBox grpPages;
        private System.Windows.Forms.Label lblVKElement;
        private System.Windows.Forms.TextBox txtVKElement;
        private System.Windows.Forms.TextBox txtVKDesc;
        private System.Windows.Forms.Label lblVKDesc;
        private System.Windows.Forms.ListView lvVKAccess;
        private System.Windows.Forms.ColumnHeader colNum;
        private System.Windows.Forms.ColumnHeader colPage;
        private System.Windows.Forms.Button btnEditPage;
        private System.Windows.Forms.Button btnDelPage;
        private System.Windows.Forms.Button btnAddPage;
        private System.Windows.Forms.Label lblAccess_Type;
        private System.Windows.Forms.ComboBox comboAccess_Type;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.NumericUpDown numVirtKBX;
        private System.Windows.Forms.NumericUpDown numVirtKBY;
        private System.Windows.Forms.Label lblVirtKBY;
        private System.Windows.Forms.Label lblVirtKBX;
        private System.Windows.Forms.CheckBox chkShowCloseBox;
    }
}
