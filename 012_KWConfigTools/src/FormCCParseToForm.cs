using System;
using System.Data;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    internal partial class FormCCParseToForm : Form
    {
        #region Enums

        /// <summary>
        /// The numeric values are the ones stored in the InputDeviceItem and used as the list's
        /// Value column.
        /// </summary>
        internal enum CardTypeModes
        {
            Disabled = 0,
            DropDownList1 = 1,
            DropDownList2 = 2,
            DropDownList3 = 3,
            DropDownList4 = 4
        }
        internal enum ExpDateModes
        {
            Disabled = 0,
            DropDownList1 = 1,
            DropDownList2 = 2,
            DropDownList3 = 3,
            DropDownList4 = 4,
            FieldMode5 = 5
        }

        #endregion

        #region Properties

        public string Card_Number_Field
        {
            get { return this.txtCardNumField1.Text; }
            set { this.txtCardNumField1.Text = value; }
        }
        public int Card_Type_Mode
        {
            // SelectedValue is the boxed Int32 from the bound "Value" column.
            get { return (int)this.ddlCardType_Sel.SelectedValue; }
            set { this.ddlCardType_Sel.SelectedValue = value; }
        }
        public string DDL_Card_Type
        {
            get { return this.txtCardTypeField_1.Text; }
            set { this.txtCardTypeField_1.Text = value; }
        }
        public bool Enable_CC_Form_Parse
        {
            get { return this.chkEnabled.Checked; }
            set {this.chkEnabled.Checked = value; }
        }
        public int Exp_Date_Mode
        {
            get { return (int)this.ddlExpDate_Sel.SelectedValue; }
            set { this.ddlExpDate_Sel.SelectedValue = value; }
        }
        public string Exp_DDL_Month
        {
            get { return this.txtExpMonthField_1.Text; }
            set { this.txtExpMonthField_1.Text = value; }
        }
        public string Exp_DDL_Year
        {
            get { return this.txtExpYearField_1.Text; }
            set { this.txtExpYearField_1.Text = value; }
        }
        public string Exp_Field
        {
            get { return this.txtExpField_1.Text; }
            set { this.txtExpField_1.Text = value; }
        }
        public string Exp_Sep
        {
            get { return this.txtExpSep_1.Text; }
            set { this.txtExpSep_1.Text = value; }
        }
        public string Name_Field
        {
            get { return this.txtNameField1.Text; }
            set { this.txtNameField1.Text = value; }
        }
        public string Post_Parse_Nav
        {
            get { return this.txtPostParseNav.Text; }
            set { this.txtPostParseNav.Text = value; }
        }

        #endregion

        #region Constructor

        public FormCCParseToForm(InputDeviceItem idi)
        {
            InitializeComponent();

            // The lists must be bound before the mode setters run, because SelectedValue only
            // selects against an existing DataSource.
            BindCardTypeModeList();
            BindCardExpDateModeList();
            // CheckedChanged only fires when the value changes. If the stored setting is also
            // false, the setter below would not raise it, so the groups are synced here first.
            chkEnabled_CheckedChanged(chkEnabled, System.EventArgs.Empty);

            // The two expiry panels share the same spot. The mode handler shows at most one of
            // them, so both can fill the group.
            pnlExpDate_1.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlExpDate_2.Dock = System.Windows.Forms.DockStyle.Fill;

            this.Card_Number_Field = idi.CardNumberField;
            this.Card_Type_Mode = idi.CardTypeMode;
            this.DDL_Card_Type = idi.DDLCardType;
            this.Enable_CC_Form_Parse = idi.EnabledCCFormParse;
            this.Exp_Date_Mode = idi.ExpDateMode;
            this.Exp_DDL_Month = idi.ExpDDLMonth;
            this.Exp_DDL_Year = idi.ExpDDLYear;
            this.Exp_Field = idi.ExpField;
            this.Exp_Sep = idi.ExpSep;
            this.Name_Field = idi.CCNameField;
            this.Post_Parse_Nav = idi.CCPostParseNav;
        }

        #endregion

        #region Event Handlers

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.grpCardNum.Enabled = this.grpCardType.Enabled = this.grpExpDate.Enabled =
            this.grpName.Enabled = this.grpOther.Enabled = this.chkEnabled.Checked;
        }
        private void FormCCParseToForm_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor has copied the InputDeviceItem values, so these Tags
            // hold the settings as they were when the dialog opened.
            this.txtCardNumField1.Tag = this.txtCardNumField1.Text;
            this.ddlCardType_Sel.Tag = this.ddlCardType_Sel.SelectedValue;
            this.txtCardTypeField_1.Tag = this.txtCardTypeField_1.Text;
            this.chkEnabled.Tag = this.chkEnabled.Checked;
            this.ddlExpDate_Sel.Tag = this.ddlExpDate_Sel.SelectedValue;
            this.txtExpMonthField_1.Tag = this.txtExpMonthField_1.Text;
            this.txtExpYearField_1.Tag = this.txtExpYearField_1.Text;
            this.txtExpField_1.Tag = this.txtExpField_1.Text;
            this.txtExpSep_1.Tag = this.txtExpSep_1.Text;
            this.txtNameField1.Tag = this.txtNameField1.Text;
            this.txtPostParseNav.Tag = this.txtPostParseNav.Text;
        }
        private void FormCCParseToForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK restores the snapshot, including Cancel, Escape and a
            // DialogResult of None. Callers reading the properties afterwards then get the
            // original values.
            if (this.DialogResult == DialogResult.OK) return;

            this.txtCardNumField1.Text = (string)this.txtCardNumField1.Tag;
            // Restoring SelectedValue raises SelectedIndexChanged, so the panel visibility follows
            // the restored mode.
            this.ddlCardType_Sel.SelectedValue = this.ddlCardType_Sel.Tag;
            this.txtCardTypeField_1.Text = (string)this.txtCardTypeField_1.Tag;
            this.chkEnabled.Checked = (bool)this.chkEnabled.Tag;
            this.ddlExpDate_Sel.SelectedValue = this.ddlExpDate_Sel.Tag;
            this.txtExpMonthField_1.Text = (string)this.txtExpMonthField_1.Tag;
            this.txtExpYearField_1.Text = (string)this.txtExpYearField_1.Tag;
            this.txtExpField_1.Text = (string)this.txtExpField_1.Tag;
            this.txtExpSep_1.Text = (string)this.txtExpSep_1.Tag;
            this.txtNameField1.Text = (string)this.txtNameField1.Tag;
            this.txtPostParseNav.Text = (string)this.txtPostParseNav.Tag;
        }
        private void ddlCardType_Sel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hide first, so Disabled or any value without a case leaves the field panel hidden.
            this.pnlCardType_1.Visible = false;

            switch ((CardTypeModes)this.ddlCardType_Sel.SelectedValue)
            {
                case CardTypeModes.DropDownList1:
                case CardTypeModes.DropDownList2:
                case CardTypeModes.DropDownList3:
                case CardTypeModes.DropDownList4:
                    this.pnlCardType_1.Visible = true;
                    break;
            }
        }
        private void ddlExpDate_Sel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both panels start hidden. Modes 1–4 use separate month and year fields, mode 5 uses
            // one field plus a separator, and Disabled shows neither.
            this.pnlExpDate_1.Visible = false;
            this.pnlExpDate_2.Visible = false;

            switch ((ExpDateModes)this.ddlExpDate_Sel.SelectedValue)
            {
                case ExpDateModes.DropDownList1:
                case ExpDateModes.DropDownList2:
                case ExpDateModes.DropDownList3:
                case ExpDateModes.DropDownList4:
                    this.pnlExpDate_1.Visible = true;
                    break;
                case ExpDateModes.FieldMode5:
                    this.pnlExpDate_2.Visible = true;
                    break;
            }
        }

        #endregion

        #region Methods

        // Private

        private void BindCardTypeModeList()
        {
            System.Data.DataTable dataSource = new DataTable();
            dataSource.Columns.Add("Name", typeof(System.String));
            dataSource.Columns.Add("Value", typeof(System.Int32));

            System.Array itemValues = System.Enum.GetValues(typeof(CardTypeModes));
            DataRow dr;

            foreach (int itemValue in itemValues)
            {
                if (itemValue != (int)CardTypeModes.Disabled)
                {
                    dr = dataSource.NewRow();
                    dr["Name"] = "Mode " + itemValue;
                    dr["Value"] = itemValue;
                    dataSource.Rows.Add(dr);
                }
            }

            // The sort is textual. It matches numeric order only while values stay single-digit,
            // since "Mode 10" would sort before "Mode 2".
            dataSource.DefaultView.Sort = "Name ASC";
            dataSource = dataSource.DefaultView.ToTable();

            // Disabled is inserted after sorting so it always stays the first entry. It shows its
            // enum name instead of "Mode 0".
            dr = dataSource.NewRow();
            dr["Name"] = System.Enum.GetName(typeof(CardTypeModes), 0);
            dr["Value"] = 0;
            dataSource.Rows.InsertAt(dr, 0);

            // The members are set before DataSource so the first binding already uses "Value" and
            // "Name".
            this.ddlCardType_Sel.ValueMember = "Value";
            this.ddlCardType_Sel.DisplayMember = "Name";
            // Items cannot be cleared while a DataSource is attached, so it is detached first.
            // Reattaching selects the first row (Disabled), which hides the dependent panels.
            this.ddlCardType_Sel.DataSource = null;
            this.ddlCardType_Sel.Items.Clear();
            this.ddlCardType_Sel.DataSource = dataSource;
        }
        private void BindCardExpDateModeList()
        {
            System.Data.DataTable dataSource = new DataTable();
            dataSource.Columns.Add("Name", typeof(System.String));
            dataSource.Columns.Add("Value", typeof(System.Int32));

            System.Array itemValues = System.Enum.GetValues(typeof(ExpDateModes));
            DataRow dr;

            foreach (int itemValue in itemValues)
            {
                if (itemValue != (int)ExpDateModes.Disabled)
                {
                    dr = dataSource.NewRow();
                    dr["Name"] = "Mode " + itemValue;
                    dr["Value"] = itemValue;
                    dataSource.Rows.Add(dr);
                }
            }

            // This is the same ordering rule as for card types; with values 1–5 the text order
            // equals the numeric order.
            dataSource.DefaultView.Sort = "Name ASC";
            dataSource = dataSource.DefaultView.ToTable();

            dr = dataSource.NewRow();
            dr["Name"] = System.Enum.GetName(typeof(ExpDateModes), 0);
            dr["Value"] = 0;
            dataSource.Rows.InsertAt(dr, 0);

            this.ddlExpDate_Sel.ValueMember = "Value";
            this.ddlExpDate_Sel.DisplayMember = "Name";
            this.ddlExpDate_Sel.DataSource = null;
            this.ddlExpDate_Sel.Items.Clear();
            this.ddlExpDate_Sel.DataSource = dataSource;
        }

        #endregion
    }
}
