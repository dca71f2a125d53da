namespace KW_ConfigTools
{
    partial class FormTabSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTabSettings));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.clrdiagTabActiveBg1 = new System.Windows.Forms.ColorDialog();
            this.btnTabActiveBg1 = new System.Windows.Forms.Button();
            this.grpActive = new System.Windows.Forms.GroupBox();
            this.btnTabActiveBg2 = new System.Windows.Forms.Button();
            this.clrdiagTabActiveBg2 = new System.Windows.Forms.ColorDialog();
            this.lblTabActiveBgAng = new System.Windows.Forms.Label();
            this.numTabActiveBgAng = new System.Windows.Forms.NumericUpDown();
            this.numTabActiveBdrAng = new System.Windows.Forms.NumericUpDown();
            this.lblTabActiveBdrAng = new System.Windows.Forms.Label();
            this.btnTabActiveBdr2 = new System.Windows.Forms.Button();
            this.btnTabActiveBdr1 = new System.Windows.Forms.Button();
            this.clrdiagTabActiveBdr1 = new System.Windows.Forms.ColorDialog();
            this.clrdiagTabActiveBdr2 = new System.Windows.Forms.ColorDialog();
            this.btnTabActiveFntClr = new System.Windows.Forms.Button();
            this.clrdiagTabActiveFntClr = new System.Windows.Forms.ColorDialog();
            this.fontSelect = new System.Windows.Forms.FontDialog();
            this.btnTabActiveFont = new System.Windows.Forms.Button();
            this.lblTabActiveFntFc = new System.Windows.Forms.Label();
            this.lblTabActiveFntWt = new System.Windows.Forms.Label();
            this.lblTabActiveFntHt = new System.Windows.Forms.Label();
            this.grpInactive = new System.Windows.Forms.GroupBox();
            this.lblTabInactiveFntHt = new System.Windows.Forms.Label();
            this.lblTabInactiveFntWt = new System.Windows.Forms.Label();
            this.lblTabInactiveFntFc = new System.Windows.Forms.Label();
            this.btnTabInactiveFont = new System.Windows.Forms.Button();
            this.btnTabInactiveFntClr = new System.Windows.Forms.Button();
            this.numTabInactiveBdrAng = new System.Windows.Forms.NumericUpDown();
            this.lblTabInactiveBdrAng = new System.Windows.Forms.Label();
            this.btnTabInactiveBdr2 = new System.Windows.Forms.Button();
            this.btnTabInactiveBdr1 = new System.Windows.Forms.Button();
            this.numTabInactiveBgAng = new System.Windows.Forms.NumericUpDown();
            this.lblTabInactiveBgAng = new System.Windows.Forms.Label();
            this.btnTabInactiveBg2 = new System.Windows.Forms.Button();
            this.btnTabInactiveBg1 = new System.Windows.Forms.Button();
            this.clrdiagTabInactiveBg1 = new System.Windows.Forms.ColorDialog();
            this.clrdiagTabInactiveBg2 = new System.Windows.Forms.ColorDialog();
            this.clrdiagTabInactiveBdr1 = new System.Windows.Forms.ColorDialog();
            this.clrdiagTabInactiveBdr2 = new System.Windows.Forms.ColorDialog();
            this.clrdiagTabInactiveFntClr = new System.Windows.Forms.ColorDialog();
            this.numTabHeight = new System.Windows.Forms.NumericUpDown();
            this.lblTabHeight = new System.Windows.Forms.Label();
            this.grpActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTabActiveBgAng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTabActiveBdrAng)).BeginInit();
            this.grpInactive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTabInactiveBdrAng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTabInactiveBgAng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTabHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnCancel.Location = new System.Drawing.Point(297, 348);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnOK.Location = new System.Drawing.Point(209, 348);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // clrdiagTabActiveBg1
            // 
            this.clrdiagTabActiveBg1.AnyColor = true;
            this.clrdiagTabActiveBg1.FullOpen = true;
            // 
            // btnTabActiveBg1
            // 
            this.btnTabActiveBg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabActiveBg1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabActiveBg1.Location = new System.Drawing.Point(12, 31);
            this.btnTabActiveBg1.Name = "btnTabActiveBg1";
            this.btnTabActiveBg1.Size = new System.Drawing.Size(113, 33);
            this.btnTabActiveBg1.TabIndex = 10;
            this.btnTabActiveBg1.Text = "Tab Color 1: ";
            this.btnTabActiveBg1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabActiveBg1.UseVisualStyleBackColor = true;
            this.btnTabActiveBg1.Click += new System.EventHandler(this.btnTabActiveBg1_Click);
            // 
            // grpActive
            // 
            this.grpActive.Controls.Add(this.lblTabActiveFntHt);
            this.grpActive.Controls.Add(this.lblTabActiveFntWt);
            this.grpActive.Controls.Add(this.lblTabActiveFntFc);
            this.grpActive.Controls.Add(this.btnTabActiveFont);
            this.grpActive.Controls.Add(this.btnTabActiveFntClr);
            this.grpActive.Controls.Add(this.numTabActiveBdrAng);
            this.grpActive.Controls.Add(this.lblTabActiveBdrAng);
            this.grpActive.Controls.Add(this.btnTabActiveBdr2);
            this.grpActive.Controls.Add(this.btnTabActiveBdr1);
            this.grpActive.Controls.Add(this.numTabActiveBgAng);
            this.grpActive.Controls.Add(this.lblTabActiveBgAng);
            this.grpActive.Controls.Add(this.btnTabActiveBg2);
            this.grpActive.Controls.Add(this.btnTabActiveBg1);
            this.grpActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpActive.Location = new System.Drawing.Point(0, 0);
            this.grpActive.Name = "grpActive";
            this.grpActive.Size = new System.Drawing.Size(378, 169);
            this.grpActive.TabIndex = 11;
            this.grpActive.TabStop = false;
            this.grpActive.Text = "Active Tab Style";
            // 
            // btnTabActiveBg2
            // 
            this.btnTabActiveBg2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabActiveBg2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabActiveBg2.Location = new System.Drawing.Point(131, 31);
            this.btnTabActiveBg2.Name = "btnTabActiveBg2";
            this.btnTabActiveBg2.Size = new System.Drawing.Size(113, 33);
            this.btnTabActiveBg2.TabIndex = 12;
            this.btnTabActiveBg2.Text = "Tab Color 2: ";
            this.btnTabActiveBg2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabActiveBg2.UseVisualStyleBackColor = true;
            this.btnTabActiveBg2.Click += new System.EventHandler(this.btnTabActiveBg2_Click);
            // 
            // clrdiagTabActiveBg2
            // 
            this.clrdiagTabActiveBg2.AnyColor = true;
            this.clrdiagTabActiveBg2.FullOpen = true;
            // 
            // lblTabActiveBgAng
            // 
            this.lblTabActiveBgAng.AutoSize = true;
            this.lblTabActiveBgAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTabActiveBgAng.Location = new System.Drawing.Point(247, 26);
            this.lblTabActiveBgAng.Name = "lblTabActiveBgAng";
            this.lblTabActiveBgAng.Size = new System.Drawing.Size(102, 13);
            this.lblTabActiveBgAng.TabIndex = 13;
            this.lblTabActiveBgAng.Text = "Tab Gradient Angle:";
            // 
            // numTabActiveBgAng
            // 
            this.numTabActiveBgAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numTabActiveBgAng.Location = new System.Drawing.Point(250, 43);
            this.numTabActiveBgAng.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numTabActiveBgAng.Name = "numTabActiveBgAng";
            this.numTabActiveBgAng.Size = new System.Drawing.Size(111, 20);
            this.numTabActiveBgAng.TabIndex = 14;
            this.numTabActiveBgAng.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // numTabActiveBdrAng
            // 
            this.numTabActiveBdrAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numTabActiveBdrAng.Location = new System.Drawing.Point(250, 87);
            this.numTabActiveBdrAng.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numTabActiveBdrAng.Name = "numTabActiveBdrAng";
            this.numTabActiveBdrAng.Size = new System.Drawing.Size(111, 20);
            this.numTabActiveBdrAng.TabIndex = 18;
            this.numTabActiveBdrAng.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // lblTabActiveBdrAng
            // 
            this.lblTabActiveBdrAng.AutoSize = true;
            this.lblTabActiveBdrAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTabActiveBdrAng.Location = new System.Drawing.Point(247, 70);
            this.lblTabActiveBdrAng.Name = "lblTabActiveBdrAng";
            this.lblTabActiveBdrAng.Size = new System.Drawing.Size(114, 13);
            this.lblTabActiveBdrAng.TabIndex = 17;
            this.lblTabActiveBdrAng.Text = "Border Gradient Angle:";
            // 
            // btnTabActiveBdr2
            // 
            this.btnTabActiveBdr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabActiveBdr2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabActiveBdr2.Location = new System.Drawing.Point(131, 75);
            this.btnTabActiveBdr2.Name = "btnTabActiveBdr2";
            this.btnTabActiveBdr2.Size = new System.Drawing.Size(113, 33);
            this.btnTabActiveBdr2.TabIndex = 16;
            this.btnTabActiveBdr2.Text = "Border Color 2: ";
            this.btnTabActiveBdr2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabActiveBdr2.UseVisualStyleBackColor = true;
            this.btnTabActiveBdr2.Click += new System.EventHandler(this.btnTabActiveBdr2_Click);
            // 
            // btnTabActiveBdr1
            // 
            this.btnTabActiveBdr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabActiveBdr1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabActiveBdr1.Location = new System.Drawing.Point(12, 75);
            this.btnTabActiveBdr1.Name = "btnTabActiveBdr1";
            this.btnTabActiveBdr1.Size = new System.Drawing.Size(113, 33);
            this.btnTabActiveBdr1.TabIndex = 15;
            this.btnTabActiveBdr1.Text = "Border Color 1: ";
            this.btnTabActiveBdr1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabActiveBdr1.UseVisualStyleBackColor = true;
            this.btnTabActiveBdr1.Click += new System.EventHandler(this.btnTabActiveBdr1_Click);
            // 
            // clrdiagTabActiveBdr1
            // 
            this.clrdiagTabActiveBdr1.AnyColor = true;
            this.clrdiagTabActiveBdr1.FullOpen = true;
            // 
            // clrdiagTabActiveBdr2
            // 
            this.clrdiagTabActiveBdr2.AnyColor = true;
            this.clrdiagTabActiveBdr2.FullOpen = true;
            // 
            // btnTabActiveFntClr
            // 
            this.btnTabActiveFntClr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabActiveFntClr.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabActiveFntClr.Location = new System.Drawing.Point(12, 118);
            this.btnTabActiveFntClr.Name = "btnTabActiveFntClr";
            this.btnTabActiveFntClr.Size = new System.Drawing.Size(113, 33);
            this.btnTabActiveFntClr.TabIndex = 19;
            this.btnTabActiveFntClr.Text = "Font Color: ";
            this.btnTabActiveFntClr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabActiveFntClr.UseVisualStyleBackColor = true;
            this.btnTabActiveFntClr.Click += new System.EventHandler(this.btnTabActiveFntClr_Click);
            // 
            // clrdiagTabActiveFntClr
            // 
            this.clrdiagTabActiveFntClr.AnyColor = true;
            this.clrdiagTabActiveFntClr.FullOpen = true;
            // 
            // fontSelect
            // 
            this.fontSelect.AllowScriptChange = false;
            this.fontSelect.AllowSimulations = false;
            this.fontSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.fontSelect.ShowEffects = false;
            // 
            // btnTabActiveFont
            // 
            this.btnTabActiveFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabActiveFont.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabActiveFont.Location = new System.Drawing.Point(131, 118);
            this.btnTabActiveFont.Name = "btnTabActiveFont";
            this.btnTabActiveFont.Size = new System.Drawing.Size(113, 33);
            this.btnTabActiveFont.TabIndex = 20;
            this.btnTabActiveFont.Text = "Choose Font...";
            this.btnTabActiveFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabActiveFont.UseVisualStyleBackColor = true;
            this.btnTabActiveFont.Click += new System.EventHandler(this.btnTabActiveFont_Click);
            // 
            // lblTabActiveFntFc
            // 
            this.lblTabActiveFntFc.AutoSize = true;
            this.lblTabActiveFntFc.Location = new System.Drawing.Point(250, 118);
            this.lblTabActiveFntFc.Name = "lblTabActiveFntFc";
            this.lblTabActiveFntFc.Size = new System.Drawing.Size(16, 17);
            this.lblTabActiveFntFc.TabIndex = 21;
            this.lblTabActiveFntFc.Text = "0";
            this.lblTabActiveFntFc.Visible = false;
            // 
            // lblTabActiveFntWt
            // 
            this.lblTabActiveFntWt.AutoSize = true;
            this.lblTabActiveFntWt.Location = new System.Drawing.Point(272, 118);
            this.lblTabActiveFntWt.Name = "lblTabActiveFntWt";
            this.lblTabActiveFntWt.Size = new System.Drawing.Size(16, 17);
            this.lblTabActiveFntWt.TabIndex = 22;
            this.lblTabActiveFntWt.Text = "0";
            this.lblTabActiveFntWt.Visible = false;
            // 
            // lblTabActiveFntHt
            // 
            this.lblTabActiveFntHt.AutoSize = true;
            this.lblTabActiveFntHt.Location = new System.Drawing.Point(294, 118);
            this.lblTabActiveFntHt.Name = "lblTabActiveFntHt";
            this.lblTabActiveFntHt.Size = new System.Drawing.Size(16, 17);
            this.lblTabActiveFntHt.TabIndex = 23;
            this.lblTabActiveFntHt.Text = "0";
            this.lblTabActiveFntHt.Visible = false;
            // 
            // grpInactive
            // 
            this.grpInactive.Controls.Add(this.lblTabInactiveFntHt);
            this.grpInactive.Controls.Add(this.lblTabInactiveFntWt);
            this.grpInactive.Controls.Add(this.lblTabInactiveFntFc);
            this.grpInactive.Controls.Add(this.btnTabInactiveFont);
            this.grpInactive.Controls.Add(this.btnTabInactiveFntClr);
            this.grpInactive.Controls.Add(this.numTabInactiveBdrAng);
            this.grpInactive.Controls.Add(this.lblTabInactiveBdrAng);
            this.grpInactive.Controls.Add(this.btnTabInactiveBdr2);
            this.grpInactive.Controls.Add(this.btnTabInactiveBdr1);
            this.grpInactive.Controls.Add(this.numTabInactiveBgAng);
            this.grpInactive.Controls.Add(this.lblTabInactiveBgAng);
            this.grpInactive.Controls.Add(this.btnTabInactiveBg2);
            this.grpInactive.Controls.Add(this.btnTabInactiveBg1);
            this.grpInactive.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpInactive.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInactive.Location = new System.Drawing.Point(0, 169);
            this.grpInactive.Name = "grpInactive";
            this.grpInactive.Size = new System.Drawing.Size(378, 169);
            this.grpInactive.TabIndex = 12;
            this.grpInactive.TabStop = false;
            this.grpInactive.Text = "Inactive Tab Style";
            // 
            // lblTabInactiveFntHt
            // 
            this.lblTabInactiveFntHt.AutoSize = true;
            this.lblTabInactiveFntHt.Location = new System.Drawing.Point(294, 118);
            this.lblTabInactiveFntHt.Name = "lblTabInactiveFntHt";
            this.lblTabInactiveFntHt.Size = new System.Drawing.Size(16, 17);
            this.lblTabInactiveFntHt.TabIndex = 23;
            this.lblTabInactiveFntHt.Text = "0";
            this.lblTabInactiveFntHt.Visible = false;
            // 
            // lblTabInactiveFntWt
            // 
            this.lblTabInactiveFntWt.AutoSize = true;
            this.lblTabInactiveFntWt.Location = new System.Drawing.Point(272, 118);
            this.lblTabInactiveFntWt.Name = "lblTabInactiveFntWt";
            this.lblTabInactiveFntWt.Size = new System.Drawing.Size(16, 17);
            this.lblTabInactiveFntWt.TabIndex = 22;
            this.lblTabInactiveFntWt.Text = "0";
            this.lblTabInactiveFntWt.Visible = false;
            // 
            // lblTabInactiveFntFc
            // 
            this.lblTabInactiveFntFc.AutoSize = true;
            this.lblTabInactiveFntFc.Location = new System.Drawing.Point(250, 118);
            this.lblTabInactiveFntFc.Name = "lblTabInactiveFntFc";
            this.lblTabInactiveFntFc.Size = new System.Drawing.Size(16, 17);
            this.lblTabInactiveFntFc.TabIndex = 21;
            this.lblTabInactiveFntFc.Text = "0";
            this.lblTabInactiveFntFc.Visible = false;
            // 
            // btnTabInactiveFont
            // 
            this.btnTabInactiveFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabInactiveFont.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabInactiveFont.Location = new System.Drawing.Point(131, 118);
            this.btnTabInactiveFont.Name = "btnTabInactiveFont";
            this.btnTabInactiveFont.Size = new System.Drawing.Size(113, 33);
            this.btnTabInactiveFont.TabIndex = 20;
            this.btnTabInactiveFont.Text = "Choose Font...";
            this.btnTabInactiveFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabInactiveFont.UseVisualStyleBackColor = true;
            this.btnTabInactiveFont.Click += new System.EventHandler(this.btnTabInactiveFont_Click);
            // 
            // btnTabInactiveFntClr
            // 
            this.btnTabInactiveFntClr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabInactiveFntClr.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabInactiveFntClr.Location = new System.Drawing.Point(12, 118);
            this.btnTabInactiveFntClr.Name = "btnTabInactiveFntClr";
            this.btnTabInactiveFntClr.Size = new System.Drawing.Size(113, 33);
            this.btnTabInactiveFntClr.TabIndex = 19;
            this.btnTabInactiveFntClr.Text = "Font Color: ";
            this.btnTabInactiveFntClr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabInactiveFntClr.UseVisualStyleBackColor = true;
            this.btnTabInactiveFntClr.Click += new System.EventHandler(this.btnTabInactiveFntClr_Click);
            // 
            // numTabInactiveBdrAng
            // 
            this.numTabInactiveBdrAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numTabInactiveBdrAng.Location = new System.Drawing.Point(250, 87);
            this.numTabInactiveBdrAng.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numTabInactiveBdrAng.Name = "numTabInactiveBdrAng";
            this.numTabInactiveBdrAng.Size = new System.Drawing.Size(111, 20);
            this.numTabInactiveBdrAng.TabIndex = 18;
            this.numTabInactiveBdrAng.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // lblTabInactiveBdrAng
            // 
            this.lblTabInactiveBdrAng.AutoSize = true;
            this.lblTabInactiveBdrAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTabInactiveBdrAng.Location = new System.Drawing.Point(247, 70);
            this.lblTabInactiveBdrAng.Name = "lblTabInactiveBdrAng";
            this.lblTabInactiveBdrAng.Size = new System.Drawing.Size(114, 13);
            this.lblTabInactiveBdrAng.TabIndex = 17;
            this.lblTabInactiveBdrAng.Text = "Border Gradient Angle:";
            // 
            // btnTabInactiveBdr2
            // 
            this.btnTabInactiveBdr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabInactiveBdr2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabInactiveBdr2.Location = new System.Drawing.Point(131, 75);
            this.btnTabInactiveBdr2.Name = "btnTabInactiveBdr2";
            this.btnTabInactiveBdr2.Size = new System.Drawing.Size(113, 33);
            this.btnTabInactiveBdr2.TabIndex = 16;
            this.btnTabInactiveBdr2.Text = "Border Color 2: ";
            this.btnTabInactiveBdr2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabInactiveBdr2.UseVisualStyleBackColor = true;
            this.btnTabInactiveBdr2.Click += new System.EventHandler(this.btnTabInactiveBdr2_Click);
            // 
            // btnTabInactiveBdr1
            // 
            this.btnTabInactiveBdr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabInactiveBdr1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabInactiveBdr1.Location = new System.Drawing.Point(12, 75);
            this.btnTabInactiveBdr1.Name = "btnTabInactiveBdr1";
            this.btnTabInactiveBdr1.Size = new System.Drawing.Size(113, 33);
            this.btnTabInactiveBdr1.TabIndex = 15;
            this.btnTabInactiveBdr1.Text = "Border Color 1: ";
            this.btnTabInactiveBdr1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabInactiveBdr1.UseVisualStyleBackColor = true;
            this.btnTabInactiveBdr1.Click += new System.EventHandler(this.btnTabInactiveBdr1_Click);
            // 
            // numTabInactiveBgAng
            // 
            this.numTabInactiveBgAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numTabInactiveBgAng.Location = new System.Drawing.Point(250, 43);
            this.numTabInactiveBgAng.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numTabInactiveBgAng.Name = "numTabInactiveBgAng";
            this.numTabInactiveBgAng.Size = new System.Drawing.Size(111, 20);
            this.numTabInactiveBgAng.TabIndex = 14;
            this.numTabInactiveBgAng.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // lblTabInactiveBgAng
            // 
            this.lblTabInactiveBgAng.AutoSize = true;
            this.lblTabInactiveBgAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTabInactiveBgAng.Location = new System.Drawing.Point(247, 26);
            this.lblTabInactiveBgAng.Name = "lblTabInactiveBgAng";
            this.lblTabInactiveBgAng.Size = new System.Drawing.Size(102, 13);
            this.lblTabInactiveBgAng.TabIndex = 13;
            this.lblTabInactiveBgAng.Text = "Tab Gradient Angle:";
            // 
            // btnTabInactiveBg2
            // 
            this.btnTabInactiveBg2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabInactiveBg2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabInactiveBg2.Location = new System.Drawing.Point(131, 31);
            this.btnTabInactiveBg2.Name = "btnTabInactiveBg2";
            this.btnTabInactiveBg2.Size = new System.Drawing.Size(113, 33);
            this.btnTabInactiveBg2.TabIndex = 12;
            this.btnTabInactiveBg2.Text = "Tab Color 2: ";
            this.btnTabInactiveBg2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabInactiveBg2.UseVisualStyleBackColor = true;
            this.btnTabInactiveBg2.Click += new System.EventHandler(this.btnTabInactiveBg2_Click);
            // 
            // btnTabInactiveBg1
            // 
            this.btnTabInactiveBg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTabInactiveBg1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTabInactiveBg1.Location = new System.Drawing.Point(12, 31);
            this.btnTabInactiveBg1.Name = "btnTabInactiveBg1";
            this.btnTabInactiveBg1.Size = new System.Drawing.Size(113, 33);
            this.btnTabInactiveBg1.TabIndex = 10;
            this.btnTabInactiveBg1.Text = "Tab Color 1: ";
            this.btnTabInactiveBg1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTabInactiveBg1.UseVisualStyleBackColor = true;
            this.btnTabInactiveBg1.Click += new System.EventHandler(this.btnTabInactiveBg1_Click);
            // 
            // clrdiagTabInactiveBg1
            // 
            this.clrdiagTabInactiveBg1.AnyColor = true;
            this.clrdiagTabInactiveBg1.FullOpen = true;
            // 
            // clrdiagTabInactiveBg2
            // 
            this.clrdiagTabInactiveBg2.AnyColor = true;
            this.clrdiagTabInactiveBg2.FullOpen = true;
            // 
            // clrdiagTabInactiveBdr1
            // 
            this.clrdiagTabInactiveBdr1.AnyColor = true;
            this.clrdiagTabInactiveBdr1.FullOpen = true;
            // 
            // clrdiagTabInactiveBdr2
            // 
            this.clrdiagTabInactiveBdr2.AnyColor = true;
            this.clrdiagTabInactiveBdr2.FullOpen = true;
            // 
            // clrdiagTabInactiveFntClr
            // 
            this.clrdiagTabInactiveFntClr.AnyColor = true;
            this.clrdiagTabInactiveFntClr.FullOpen = true;
            // 
            // numTabHeight
            // 
            this.numTabHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numTabHeight.Location = new System.Drawing.Point(73, 349);
            this.numTabHeight.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numTabHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTabHeight.Name = "numTabHeight";
            this.numTabHeight.Size = new System.Drawing.Size(76, 20);
            this.numTabHeight.TabIndex = 16;
            this.numTabHeight.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            // 
            // lblTabHeight
            // 
            this.lblTabHeight.AutoSize = true;
            this.lblTabHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTabHeight.Location = new System.Drawing.Point(4, 353);
            this.lblTabHeight.Name = "lblTabHeight";
            this.lblTabHeight.Size = new System.Drawing.Size(63, 13);
            this.lblTabHeight.TabIndex = 15;
            this.lblTabHeight.Text = "Tab Height:";
            // 
            // FormTabSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(378, 377);
            this.Controls.Add(this.numTabHeight);
            this.Controls.Add(this.lblTabHeight);
            this.Controls.Add(this.grpInactive);
            this.Controls.Add(this.grpActive);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTabSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormTabSettings";
            this.Load += new System.EventHandler(this.FormTabSettings_Load);
            this.grpActive.ResumeLayout(false);
            this.grpActive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTabActiveBgAng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTabActiveBdrAng)).EndInit();
            this.grpInactive.ResumeLayout(false);
            this.grpInactive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTabInactiveBdrAng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTabInactiveBgAng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTabHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ColorDialog clrdiagTabActiveBg1;
        private System.Windows.Forms.Button btnTabActiveBg1;
        private System.Windows.Forms.GroupBox grpActive;
        private System.Windows.Forms.Button btnTabActiveBg2;
        private System.Windows.Forms.ColorDialog clrdiagTabActiveBg2;
        private System.Windows.Forms.Label lblTabActiveBgAng;
        private System.Windows.Forms.NumericUpDown numTabActiveBgAng;
        private System.Windows.Forms.NumericUpDown numTabActiveBdrAng;
        private System.Windows.Forms.Label lblTabActiveBdrAng;
        private System.Windows.Forms.Button btnTabActiveBdr2;
        private System.Windows.Forms.Button btnTabActiveBdr1;
        private System.Windows.Forms.ColorDialog clrdiagTabActiveBdr1;
        private System.Windows.Forms.ColorDialog clrdiagTabActiveBdr2;
        private System.Windows.Forms.Button btnTabActiveFntClr;
        private System.Windows.Forms.ColorDialog clrdiagTabActiveFntClr;
        private System.Windows.Forms.FontDialog fontSelect;
        private System.Windows.Forms.Button btnTabActiveFont;
        private System.Windows.Forms.Label lblTabActiveFntHt;
        private System.Windows.Forms.Label lblTabActiveFntWt;
        private System.Windows.Forms.Label lblTabActiveFntFc;
        private System.Windows.Forms.GroupBox grpInactive;
        private System.Windows.Forms.Label lblTabInactiveFntHt;
        private System.Windows.Forms.Label lblTabInactiveFntWt;
        private System.Windows.Forms.Label lblTabInactiveFntFc;
        private System.Windows.Forms.Button btnTabInactiveFont;
        private System.Windows.Forms.Button btnTabInactiveFntClr;
        private System.Windows.Forms.NumericUpDown numTabInactiveBdrAng;
        private System.Windows.Forms.Label lblTabInactiveBdrAng;
        private System.Windows.Forms.Button btnTabInactiveBdr2;
        private System.Windows.Forms.Button btnTabInactiveBdr1;
        private System.Windows.Forms.NumericUpDown numTabInactiveBgAng;
        private System.Windows.Forms.Label lblTabInactiveBgAng;
        private System.Windows.Forms.Button btnTabInactiveBg2;
        private System.Windows.Forms.Button btnTabInactiveBg1;
        private System.Windows.Forms.ColorDialog clrdiagTabInactiveBg1;
        private System.Windows.Forms.ColorDialog clrdiagTabInactiveBg2;
        private System.Windows.Forms.ColorDialog clrdiagTabInactiveBdr1;
        private System.Windows.Forms.ColorDialog clrdiagTabInactiveBdr2;
        private System.Windows.Forms.ColorDialog clrdiagTabInactiveFntClr;
        private System.Windows.Forms.NumericUpDown numTabHeight;
        private System.Windows.Forms.Label lblTabHeight;
    }
}
