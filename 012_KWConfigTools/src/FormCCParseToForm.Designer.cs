namespace KW_ConfigTools
{
    partial class FormCCParseToForm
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
            this.pnlOKCancel = new System.Windows.Forms.Panel();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpName = new System.Windows.Forms.GroupBox();
            this.pnlName1 = new System.Windows.Forms.Panel();
            this.txtNameField1 = new System.Windows.Forms.TextBox();
            this.lblNameField1 = new System.Windows.Forms.Label();
            this.grpCardNum = new System.Windows.Forms.GroupBox();
            this.pnlCardNum = new System.Windows.Forms.Panel();
            this.txtCardNumField1 = new System.Windows.Forms.TextBox();
            this.lblCardNumField1 = new System.Windows.Forms.Label();
            this.grpCardType = new System.Windows.Forms.GroupBox();
            this.pnlCardType_1 = new System.Windows.Forms.Panel();
            this.txtCardTypeField_1 = new System.Windows.Forms.TextBox();
            this.lblCardTypeField_1 = new System.Windows.Forms.Label();
            this.pnlCardType_Sel = new System.Windows.Forms.Panel();
            this.ddlCardType_Sel = new System.Windows.Forms.ComboBox();
            this.lblCardType_Sel = new System.Windows.Forms.Label();
            this.grpExpDate = new System.Windows.Forms.GroupBox();
            this.pnlExpDate_2 = new System.Windows.Forms.Panel();
            this.txtExpSep_1 = new System.Windows.Forms.TextBox();
            this.lblExpSep_1 = new System.Windows.Forms.Label();
            this.txtExpField_1 = new System.Windows.Forms.TextBox();
            this.lblExpField_1 = new System.Windows.Forms.Label();
            this.pnlExpDate_1 = new System.Windows.Forms.Panel();
            this.txtExpYearField_1 = new System.Windows.Forms.TextBox();
            this.lblExpYearField_1 = new System.Windows.Forms.Label();
            this.txtExpMonthField_1 = new System.Windows.Forms.TextBox();
            this.lblExpMonthField_1 = new System.Windows.Forms.Label();
            this.pnlExpDate_Sel = new System.Windows.Forms.Panel();
            this.ddlExpDate_Sel = new System.Windows.Forms.ComboBox();
            this.lblExpDate_Sel = new System.Windows.Forms.Label();
            this.grpOther = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPostParseNav = new System.Windows.Forms.TextBox();
            this.lblPostParseNav = new System.Windows.Forms.Label();
            this.pnlOKCancel.SuspendLayout();
            this.grpName.SuspendLayout();
            this.pnlName1.SuspendLayout();
            this.grpCardNum.SuspendLayout();
            this.pnlCardNum.SuspendLayout();
            this.grpCardType.SuspendLayout();
            this.pnlCardType_1.SuspendLayout();
            this.pnlCardType_Sel.SuspendLayout();
            this.grpExpDate.SuspendLayout();
            this.pnlExpDate_2.SuspendLayout();
            this.pnlExpDate_1.SuspendLayout();
            this.pnlExpDate_Sel.SuspendLayout();
            this.grpOther.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.Controls.Add(this.chkEnabled);
            this.pnlOKCancel.Controls.Add(this.btnCancel);
            this.pnlOKCancel.Controls.Add(this.btnOK);
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOKCancel.Location = new System.Drawing.Point(0, 442);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.Size = new System.Drawing.Size(234, 30);
            this.pnlOKCancel.TabIndex = 0;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkEnabled.Location = new System.Drawing.Point(5, 6);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(70, 17);
            this.chkEnabled.TabIndex = 2;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(178, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(53, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(119, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(53, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpName
            // 
            this.grpName.Controls.Add(this.pnlName1);
            this.grpName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpName.Location = new System.Drawing.Point(0, 0);
            this.grpName.Name = "grpName";
            this.grpName.Size = new System.Drawing.Size(234, 66);
            this.grpName.TabIndex = 1;
            this.grpName.TabStop = false;
            this.grpName.Text = "Cardholder\'s Name";
            // 
            // pnlName1
            // 
            this.pnlName1.Controls.Add(this.txtNameField1);
            this.pnlName1.Controls.Add(this.lblNameField1);
            this.pnlName1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlName1.Location = new System.Drawing.Point(3, 19);
            this.pnlName1.Name = "pnlName1";
            this.pnlName1.Size = new System.Drawing.Size(228, 44);
            this.pnlName1.TabIndex = 0;
            // 
            // txtNameField1
            // 
            this.txtNameField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNameField1.Location = new System.Drawing.Point(12, 16);
            this.txtNameField1.Name = "txtNameField1";
            this.txtNameField1.Size = new System.Drawing.Size(205, 21);
            this.txtNameField1.TabIndex = 1;
            // 
            // lblNameField1
            // 
            this.lblNameField1.AutoSize = true;
            this.lblNameField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNameField1.Location = new System.Drawing.Point(9, 0);
            this.lblNameField1.Name = "lblNameField1";
            this.lblNameField1.Size = new System.Drawing.Size(81, 13);
            this.lblNameField1.TabIndex = 0;
            this.lblNameField1.Text = "Text Field ID:";
            // 
            // grpCardNum
            // 
            this.grpCardNum.Controls.Add(this.pnlCardNum);
            this.grpCardNum.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCardNum.Location = new System.Drawing.Point(0, 66);
            this.grpCardNum.Name = "grpCardNum";
            this.grpCardNum.Size = new System.Drawing.Size(234, 66);
            this.grpCardNum.TabIndex = 2;
            this.grpCardNum.TabStop = false;
            this.grpCardNum.Text = "Card Number";
            // 
            // pnlCardNum
            // 
            this.pnlCardNum.Controls.Add(this.txtCardNumField1);
            this.pnlCardNum.Controls.Add(this.lblCardNumField1);
            this.pnlCardNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCardNum.Location = new System.Drawing.Point(3, 19);
            this.pnlCardNum.Name = "pnlCardNum";
            this.pnlCardNum.Size = new System.Drawing.Size(228, 44);
            this.pnlCardNum.TabIndex = 0;
            // 
            // txtCardNumField1
            // 
            this.txtCardNumField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCardNumField1.Location = new System.Drawing.Point(12, 16);
            this.txtCardNumField1.Name = "txtCardNumField1";
            this.txtCardNumField1.Size = new System.Drawing.Size(205, 21);
            this.txtCardNumField1.TabIndex = 1;
            // 
            // lblCardNumField1
            // 
            this.lblCardNumField1.AutoSize = true;
            this.lblCardNumField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardNumField1.Location = new System.Drawing.Point(9, 0);
            this.lblCardNumField1.Name = "lblCardNumField1";
            this.lblCardNumField1.Size = new System.Drawing.Size(128, 13);
            this.lblCardNumField1.TabIndex = 0;
            this.lblCardNumField1.Text = "Card Number Field ID:";
            // 
            // grpCardType
            // 
            this.grpCardType.Controls.Add(this.pnlCardType_1);
            this.grpCardType.Controls.Add(this.pnlCardType_Sel);
            this.grpCardType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCardType.Location = new System.Drawing.Point(0, 132);
            this.grpCardType.Name = "grpCardType";
            this.grpCardType.Size = new System.Drawing.Size(234, 104);
            this.grpCardType.TabIndex = 3;
            this.grpCardType.TabStop = false;
            this.grpCardType.Text = "Card Type";
            // 
            // pnlCardType_1
            // 
            this.pnlCardType_1.Controls.Add(this.txtCardTypeField_1);
            this.pnlCardType_1.Controls.Add(this.lblCardTypeField_1);
            this.pnlCardType_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCardType_1.Location = new System.Drawing.Point(3, 59);
            this.pnlCardType_1.Name = "pnlCardType_1";
            this.pnlCardType_1.Size = new System.Drawing.Size(228, 42);
            this.pnlCardType_1.TabIndex = 0;
            // 
            // txtCardTypeField_1
            // 
            this.txtCardTypeField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCardTypeField_1.Location = new System.Drawing.Point(12, 16);
            this.txtCardTypeField_1.Name = "txtCardTypeField_1";
            this.txtCardTypeField_1.Size = new System.Drawing.Size(205, 21);
            this.txtCardTypeField_1.TabIndex = 1;
            // 
            // lblCardTypeField_1
            // 
            this.lblCardTypeField_1.AutoSize = true;
            this.lblCardTypeField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardTypeField_1.Location = new System.Drawing.Point(9, 0);
            this.lblCardTypeField_1.Name = "lblCardTypeField_1";
            this.lblCardTypeField_1.Size = new System.Drawing.Size(112, 13);
            this.lblCardTypeField_1.TabIndex = 0;
            this.lblCardTypeField_1.Text = "Card Type Field ID:";
            // 
            // pnlCardType_Sel
            // 
            this.pnlCardType_Sel.Controls.Add(this.ddlCardType_Sel);
            this.pnlCardType_Sel.Controls.Add(this.lblCardType_Sel);
            this.pnlCardType_Sel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCardType_Sel.Location = new System.Drawing.Point(3, 19);
            this.pnlCardType_Sel.Name = "pnlCardType_Sel";
            this.pnlCardType_Sel.Size = new System.Drawing.Size(228, 40);
            this.pnlCardType_Sel.TabIndex = 1;
            // 
            // ddlCardType_Sel
            // 
            this.ddlCardType_Sel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCardType_Sel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ddlCardType_Sel.FormattingEnabled = true;
            this.ddlCardType_Sel.Location = new System.Drawing.Point(12, 16);
            this.ddlCardType_Sel.Name = "ddlCardType_Sel";
            this.ddlCardType_Sel.Size = new System.Drawing.Size(138, 21);
            this.ddlCardType_Sel.TabIndex = 2;
            this.ddlCardType_Sel.SelectedIndexChanged += new System.EventHandler(this.ddlCardType_Sel_SelectedIndexChanged);
            // 
            // lblCardType_Sel
            // 
            this.lblCardType_Sel.AutoSize = true;
            this.lblCardType_Sel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardType_Sel.Location = new System.Drawing.Point(9, 0);
            this.lblCardType_Sel.Name = "lblCardType_Sel";
            this.lblCardType_Sel.Size = new System.Drawing.Size(101, 13);
            this.lblCardType_Sel.TabIndex = 1;
            this.lblCardType_Sel.Text = "Card Type Mode:";
            // 
            // grpExpDate
            // 
            this.grpExpDate.Controls.Add(this.pnlExpDate_2);
            this.grpExpDate.Controls.Add(this.pnlExpDate_1);
            this.grpExpDate.Controls.Add(this.pnlExpDate_Sel);
            this.grpExpDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpExpDate.Location = new System.Drawing.Point(0, 236);
            this.grpExpDate.Name = "grpExpDate";
            this.grpExpDate.Size = new System.Drawing.Size(234, 141);
            this.grpExpDate.TabIndex = 4;
            this.grpExpDate.TabStop = false;
            this.grpExpDate.Text = "Card Expiration Date";
            // 
            // pnlExpDate_2
            // 
            this.pnlExpDate_2.Controls.Add(this.txtExpSep_1);
            this.pnlExpDate_2.Controls.Add(this.lblExpSep_1);
            this.pnlExpDate_2.Controls.Add(this.txtExpField_1);
            this.pnlExpDate_2.Controls.Add(this.lblExpField_1);
            this.pnlExpDate_2.Location = new System.Drawing.Point(3, 59);
            this.pnlExpDate_2.Name = "pnlExpDate_2";
            this.pnlExpDate_2.Size = new System.Drawing.Size(228, 79);
            this.pnlExpDate_2.TabIndex = 5;
            // 
            // txtExpSep_1
            // 
            this.txtExpSep_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExpSep_1.Location = new System.Drawing.Point(13, 54);
            this.txtExpSep_1.Name = "txtExpSep_1";
            this.txtExpSep_1.Size = new System.Drawing.Size(205, 21);
            this.txtExpSep_1.TabIndex = 3;
            // 
            // lblExpSep_1
            // 
            this.lblExpSep_1.AutoSize = true;
            this.lblExpSep_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpSep_1.Location = new System.Drawing.Point(10, 38);
            this.lblExpSep_1.Name = "lblExpSep_1";
            this.lblExpSep_1.Size = new System.Drawing.Size(193, 13);
            this.lblExpSep_1.TabIndex = 2;
            this.lblExpSep_1.Text = "Card Exp. Month/Year Separator:";
            // 
            // txtExpField_1
            // 
            this.txtExpField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExpField_1.Location = new System.Drawing.Point(12, 16);
            this.txtExpField_1.Name = "txtExpField_1";
            this.txtExpField_1.Size = new System.Drawing.Size(205, 21);
            this.txtExpField_1.TabIndex = 1;
            // 
            // lblExpField_1
            // 
            this.lblExpField_1.AutoSize = true;
            this.lblExpField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpField_1.Location = new System.Drawing.Point(9, 0);
            this.lblExpField_1.Name = "lblExpField_1";
            this.lblExpField_1.Size = new System.Drawing.Size(107, 13);
            this.lblExpField_1.TabIndex = 0;
            this.lblExpField_1.Text = "Card Exp. Field ID:";
            // 
            // pnlExpDate_1
            // 
            this.pnlExpDate_1.Controls.Add(this.txtExpYearField_1);
            this.pnlExpDate_1.Controls.Add(this.lblExpYearField_1);
            this.pnlExpDate_1.Controls.Add(this.txtExpMonthField_1);
            this.pnlExpDate_1.Controls.Add(this.lblExpMonthField_1);
            this.pnlExpDate_1.Location = new System.Drawing.Point(3, 59);
            this.pnlExpDate_1.Name = "pnlExpDate_1";
            this.pnlExpDate_1.Size = new System.Drawing.Size(228, 79);
            this.pnlExpDate_1.TabIndex = 0;
            // 
            // txtExpYearField_1
            // 
            this.txtExpYearField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExpYearField_1.Location = new System.Drawing.Point(13, 54);
            this.txtExpYearField_1.Name = "txtExpYearField_1";
            this.txtExpYearField_1.Size = new System.Drawing.Size(205, 21);
            this.txtExpYearField_1.TabIndex = 3;
            // 
            // lblExpYearField_1
            // 
            this.lblExpYearField_1.AutoSize = true;
            this.lblExpYearField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpYearField_1.Location = new System.Drawing.Point(10, 38);
            this.lblExpYearField_1.Name = "lblExpYearField_1";
            this.lblExpYearField_1.Size = new System.Drawing.Size(136, 13);
            this.lblExpYearField_1.TabIndex = 2;
            this.lblExpYearField_1.Text = "Card Exp. Year Field ID:";
            // 
            // txtExpMonthField_1
            // 
            this.txtExpMonthField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExpMonthField_1.Location = new System.Drawing.Point(12, 16);
            this.txtExpMonthField_1.Name = "txtExpMonthField_1";
            this.txtExpMonthField_1.Size = new System.Drawing.Size(205, 21);
            this.txtExpMonthField_1.TabIndex = 1;
            // 
            // lblExpMonthField_1
            // 
            this.lblExpMonthField_1.AutoSize = true;
            this.lblExpMonthField_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpMonthField_1.Location = new System.Drawing.Point(9, 0);
            this.lblExpMonthField_1.Name = "lblExpMonthField_1";
            this.lblExpMonthField_1.Size = new System.Drawing.Size(146, 13);
            this.lblExpMonthField_1.TabIndex = 0;
            this.lblExpMonthField_1.Text = "Card Exp. Month Field ID:";
            // 
            // pnlExpDate_Sel
            // 
            this.pnlExpDate_Sel.Controls.Add(this.ddlExpDate_Sel);
            this.pnlExpDate_Sel.Controls.Add(this.lblExpDate_Sel);
            this.pnlExpDate_Sel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExpDate_Sel.Location = new System.Drawing.Point(3, 19);
            this.pnlExpDate_Sel.Name = "pnlExpDate_Sel";
            this.pnlExpDate_Sel.Size = new System.Drawing.Size(228, 40);
            this.pnlExpDate_Sel.TabIndex = 1;
            // 
            // ddlExpDate_Sel
            // 
            this.ddlExpDate_Sel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlExpDate_Sel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ddlExpDate_Sel.FormattingEnabled = true;
            this.ddlExpDate_Sel.Location = new System.Drawing.Point(12, 16);
            this.ddlExpDate_Sel.Name = "ddlExpDate_Sel";
            this.ddlExpDate_Sel.Size = new System.Drawing.Size(138, 21);
            this.ddlExpDate_Sel.TabIndex = 2;
            this.ddlExpDate_Sel.SelectedIndexChanged += new System.EventHandler(this.ddlExpDate_Sel_SelectedIndexChanged);
            // 
            // lblExpDate_Sel
            // 
            this.lblExpDate_Sel.AutoSize = true;
            this.lblExpDate_Sel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpDate_Sel.Location = new System.Drawing.Point(9, 0);
            this.lblExpDate_Sel.Name = "lblExpDate_Sel";
            this.lblExpDate_Sel.Size = new System.Drawing.Size(126, 13);
            this.lblExpDate_Sel.TabIndex = 1;
            this.lblExpDate_Sel.Text = "Card Exp. Date Mode:";
            // 
            // grpOther
            // 
            this.grpOther.Controls.Add(this.panel1);
            this.grpOther.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOther.Location = new System.Drawing.Point(0, 376);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new System.Drawing.Size(234, 66);
            this.grpOther.TabIndex = 5;
            this.grpOther.TabStop = false;
            this.grpOther.Text = "Additional Details";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtPostParseNav);
            this.panel1.Controls.Add(this.lblPostParseNav);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(228, 44);
            this.panel1.TabIndex = 0;
            // 
            // txtPostParseNav
            // 
            this.txtPostParseNav.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPostParseNav.Location = new System.Drawing.Point(12, 16);
            this.txtPostParseNav.Name = "txtPostParseNav";
            this.txtPostParseNav.Size = new System.Drawing.Size(205, 21);
            this.txtPostParseNav.TabIndex = 1;
            // 
            // lblPostParseNav
            // 
            this.lblPostParseNav.AutoSize = true;
            this.lblPostParseNav.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPostParseNav.Location = new System.Drawing.Point(9, 0);
            this.lblPostParseNav.Name = "lblPostParseNav";
            this.lblPostParseNav.Size = new System.Drawing.Size(125, 13);
            this.lblPostParseNav.TabIndex = 0;
            this.lblPostParseNav.Text = "Post-Parse Navigate:";
            // 
            // FormCCParseToForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(234, 472);
            this.ControlBox = false;
            this.Controls.Add(this.grpOther);
            this.Controls.Add(this.grpExpDate);
            this.Controls.Add(this.grpCardType);
            this.Controls.Add(this.grpCardNum);
            this.Controls.Add(this.grpName);
            this.Controls.Add(this.pnlOKCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCCParseToForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Credit Card Parse Settings";
            this.Load += new System.EventHandler(this.FormCCParseToForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCCParseToForm_FormClosing);
            this.pnlOKCancel.ResumeLayout(false);
            this.pnlOKCancel.PerformLayout();
            this.grpName.ResumeLayout(false);
            this.pnlName1.ResumeLayout(false);
            this.pnlName1.PerformLayout();
            this.grpCardNum.ResumeLayout(false);
            this.pnlCardNum.ResumeLayout(false);
            this.pnlCardNum.PerformLayout();
            this.grpCardType.ResumeLayout(false);
            this.pnlCardType_1.ResumeLayout(false);
            this.pnlCardType_1.PerformLayout();
            this.pnlCardType_Sel.ResumeLayout(false);
            this.pnlCardType_Sel.PerformLayout();
            this.grpExpDate.ResumeLayout(false);
            this.pnlExpDate_2.ResumeLayout(false);
            this.pnlExpDate_2.PerformLayout();
            this.pnlExpDate_1.ResumeLayout(false);
            this.pnlExpDate_1.PerformLayout();
            this.pnlExpDate_Sel.ResumeLayout(false);
            this.pnlExpDate_Sel.PerformLayout();
            this.grpOther.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlOKCancel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpName;
        private System.Windows.Forms.Panel pnlName1;
        private System.Windows.Forms.Label lblNameField1;
        private System.Windows.Forms.TextBox txtNameField1;
        private System.Windows.Forms.GroupBox grpCardNum;
        private System.Windows.Forms.Panel pnlCardNum;
        private System.Windows.Forms.TextBox txtCardNumField1;
        private System.Windows.Forms.Label lblCardNumField1;
        private System.Windows.Forms.GroupBox grpCardType;
        private System.Windows.Forms.Panel pnlCardType_Sel;
        private System.Windows.Forms.ComboBox ddlCardType_Sel;
        private System.Windows.Forms.Label lblCardType_Sel;
        private System.Windows.Forms.Panel pnlCardType_1;
        private System.Windows.Forms.TextBox txtCardTypeField_1;
        private System.Windows.Forms.Label lblCardTypeField_1;
        private System.Windows.Forms.GroupBox grpExpDate;
        private System.Windows.Forms.Panel pnlExpDate_1;
        private System.Windows.Forms.TextBox txtExpYearField_1;
        private System.Windows.Forms.Label lblExpYearField_1;
        private System.Windows.Forms.TextBox txtExpMonthField_1;
        private System.Windows.Forms.Label lblExpMonthField_1;
        private System.Windows.Forms.Panel pnlExpDate_Sel;
        private System.Windows.Forms.ComboBox ddlExpDate_Sel;
        private System.Windows.Forms.Label lblExpDate_Sel;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Panel pnlExpDate_2;
        private System.Windows.Forms.TextBox txtExpSep_1;
        private System.Windows.Forms.Label lblExpSep_1;
        private System.Windows.Forms.TextBox txtExpField_1;
        private System.Windows.Forms.Label lblExpField_1;
        private System.Windows.Forms.GroupBox grpOther;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtPostParseNav;
        private System.Windows.Forms.Label lblPostParseNav;

    }
}
