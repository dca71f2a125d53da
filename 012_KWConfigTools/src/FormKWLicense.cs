/*
 * Lets the user pick a license type, enter or fetch a license key, validate it, and save it into
 * the shared settings held by SubMain. A hidden label, lblLicense_Key, holds the key, and the
 * hidden numLicenseType and numModel controls hold the license type and model. The visible text
 * boxes and lists copy their values to and from these hidden controls through event handlers, so
 * every path reads one set of values. Saving goes through btnSave_License_Click, which checks the
 * key locally or tests a license-server connection before writing settings. btnGet_E_License_Click
 * fetches a key online and then triggers that same save, so both paths end in one place.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Security.Principal;
using System.Collections.Specialized;
using CS_Utility_Lib;
using CS_Utility_Lib.EZCrypto;
using BRIRONO.DormeRo.Licensing;
using DormeRo.Licensing;

namespace KW_ConfigTools
{
    internal partial class FormKWLicense : Form
    {
        #region Data Properties

        /// <summary>
        /// Re-entrancy guard for the two company-name boxes. While one box is copying its text into
        /// the other, the second box's TextChanged handler sees this flag and returns, so the two
        /// handlers never call each other in a loop.
        /// </summary>
        private bool compchangeevent;

        /// <summary>
        /// Store selector for the license-server client certificate. 0 means CurrentUser and 1
        /// means LocalMachine. It is loaded from settings in FormKWLicense_Load, can be changed by
        /// the picker dialog, and is written back to settings only when the user saves.
        /// </summary>
        private int KWLSClientCertLoc { get; set; }
        private string KWLSCientCertThumb{ get; set;}
        /// <summary>
        /// Looks up the certificate store again on every read, so it always reflects the current
        /// location and thumbprint values. It returns null when nothing matches.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 KWLSClientCertificate
        {
            get
            {
                return GetKWLSClientCertFromSettings(KWLSClientCertLoc, KWLSCientCertThumb);
            }
        }
        /// <summary>
        /// Reads the store type and thumbprint from the License section of the given settings
        /// table, then hands them to the overload that does the store lookup.
        /// </summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 GetKWLSClientCertFromSettings(Settings_Table settings)
        {
            var cLoc = (int)settings["License", "KWLSClientCertStoreType"][settings.current_value];
            var cThumb = (string)settings["License", "KWLSClientCertThumbprint"][settings.current_value];

            return GetKWLSClientCertFromSettings(cLoc, cThumb);
        }
        /// <summary>
        /// Returns the first certificate in the personal ("My") store whose thumbprint matches. It
        /// returns null for a blank thumbprint, a location other than 0 or 1, or no match.
        /// </summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 GetKWLSClientCertFromSettings(int KWLSClientCertLoc, string KWLSCientCertThumb)
        {
            if (string.IsNullOrWhiteSpace(KWLSCientCertThumb))
                return null;
            // Only 0 and 1 map to a store location; any other value, such as 2 or -1, is treated
            // as "no certificate".
            if (KWLSClientCertLoc != 0 && KWLSClientCertLoc != 1)
                return null;
            // Location 0 opens the CurrentUser store; location 1 opens the LocalMachine store.
            var cs = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, (KWLSClientCertLoc == 0) ? System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser : System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine);

            cs.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

            try
            {
                // Passing false for validOnly means expired or untrusted certificates are still
                // returned as long as the thumbprint matches.
                var certificates = cs.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByThumbprint, KWLSCientCertThumb, false) ;
                if (certificates == null || certificates.Count < 1)
                    return null;
                else
                    return certificates[0] ;

            }
            finally
            {
                // Runs on every path through the try block, including the early null return, so
                // the store is always closed after it has been opened.
                cs.Close();
            }
        }
        /// <summary>
        /// URL for electronic licensing, taken from the ConfigTool/ELicURL settings row that is not
        /// marked deprecated. It is passed straight to LicenseFunctions.GetLicenseCode.
        /// </summary>
        private string ELicURL
        {
            get
            {
                DataRow[] elic_settings = null;

                try
                {
                    elic_settings = SubMain.Settings.KwSettings.Select(@"registry_value_name = 'ELicURL' AND registry_key_path = 'ConfigTool' AND is_depricated = false");
                    // Exactly one matching row is required. Zero rows, or two or more duplicates,
                    // give null instead of picking one.
                    if (elic_settings.Length != 1)
                        return null;
                    else
                        return elic_settings[0]["current_value"].ToString() ;

                }catch(Exception)
                {
                    // Any failure during the query or the read, such as a missing column, also
                    // gives null rather than an exception.
                    return null;
                }
                finally
                {
                    elic_settings = null;
                }
            }
        }

        #endregion

        #region Form Functions

        #region Constructor

        /// <summary>
        /// Sets up the controls that do not depend on stored settings. Stored values are loaded
        /// later, in FormKWLicense_Load.
        /// </summary>
        internal FormKWLicense()
        {
            InitializeComponent();

            // The designer title contains the $text$ placeholder, which is replaced with the
            // product display name.
            Text = Text.Replace("$text$", SubMain.Display_Name);

            // The proxy and license-type lists are bound to data tables here. Setting their
            // DataSource fires SelectedIndexChanged, and both handlers return early while
            // SelectedValue is still null.
            BindProxyTypeList();

            BindLicenseTypeList();

            this.txtSystem_Code.Text = SubMain.SystemCode;

            // Replaces the designer's placeholder items in the three model lists with data-bound
            // entries, so index 0 becomes Basic.
            BindModelLists();

            // The designer hides the model labels and lists; they are shown unconditionally once
            // the data-bound lists are in place.
            lblSingle_Kiosk_Level.Visible = true;
            comboSingle_Kiosk_Level.Visible = true;
            lblVol_Kiosk_Level.Visible = true;
            comboVol_Kiosk_Level.Visible = true;
            lblLicSvr_Kiosk_Level.Visible = true;
            comboLicSvr_Kiosk_Level.Visible = true;

            // The expiry picker accepts dates from tomorrow up to the configured "Max Temp License
            // Months" from now, and starts at two weeks ahead. For example, if the setting is 6,
            // the allowed range runs from tomorrow to six months from today.
            dtpExpDate.MinDate = System.DateTime.Now.AddDays(1);
            var maxMonths = Convert.ToInt32(SubMain.Settings["ConfigTool", "Max Temp License Months", false][SubMain.Settings.current_value]);
            dtpExpDate.MaxDate = System.DateTime.Now.AddMonths(maxMonths);
            dtpExpDate.Value = System.DateTime.Now.AddDays(14);
        }

        #endregion Constructor

        #region Form Generic Functions & Event Handlers

        #region Form Load Event Handler

        /// <summary>
        /// The order of steps matters here. Stored values are loaded first, then the certificate
        /// settings, then the layout is applied, and only then is the stored license type
        /// reconciled with the key.
        /// </summary>
        private void FormKWLicense_Load(object sender, EventArgs e)
        {
            // Loads the licensing tab's stored values into the form. The later steps read
            // lblLicense_Key and numLicenseType, so this must run before them.
            SubMain.Settings.Populate_Form_Data(((byte)kw_tabs.licensing));
            // The certificate settings are not tied to any control, so they are copied into the
            // form's properties by hand. They are written back by hand on save.
            KWLSClientCertLoc = (int)SubMain.Settings["License", "KWLSClientCertStoreType"][SubMain.Settings.current_value];
            KWLSCientCertThumb = (string)SubMain.Settings["License", "KWLSClientCertThumbprint"][SubMain.Settings.current_value];

            // Calls the handler directly so the group boxes match the loaded license type. Unless
            // settings are still populating, the handler also recomputes numLicenseType.
            comboLicense_Type_SelectedIndexChanged(null, null);

            // If the license type was not changed check the license key
            KWLicenseTypes licenseType = LicenseFunctions.ConvertToKWLicenseType((LicenseTypes)(int)comboLicense_Type.SelectedValue);

            // Unknown and Short types are re-derived from the system code and the key. MultiUser
            // is re-derived from the key alone, and only when the list shows TimeLimited or
            // Subscription.
            if (licenseType == KWLicenseTypes.UNKNOWN || licenseType == KWLicenseTypes.Short)
            {
                licenseType = LicenseFunctions.CheckSingleUserLicMode(txtSystem_Code.Text, lblLicense_Key.Text);
            }
            else if (licenseType == KWLicenseTypes.MultiUser)
            {
                if ((int)comboLicense_Type.SelectedValue == (int)LicenseTypes.TimeLimited
                    || (int)comboLicense_Type.SelectedValue == (int)LicenseTypes.Subscription)
                {
                    licenseType = LicenseFunctions.CheckTimeLimitedLicMode(lblLicense_Key.Text);
                }
            }

            // When the stored type number disagrees with the type derived from the key, the list
            // selection is corrected from the key's own properties. A key that is both
            // time-limited and bound selects Subscription. A key that is time-limited and unbound
            // selects TimeLimited. Any other key selects the item whose value equals
            // numLicenseType.
            if (comboLicense_Type.SelectedValue == null || (int)numLicenseType.Value != (int)licenseType)
            {

                bool isTime;
                DateTime tmp_time;
                bool isBinded;
                string macAddr;
                if (LicenseFunctions.GetLicenseProperties(lblLicense_Key.Text, out isTime, out tmp_time, out isBinded, out macAddr))
                {
                    if (isBinded && isTime)
                        comboLicense_Type.SelectedValue = (int)LicenseTypes.Subscription;
                    else if (isTime && !isBinded)
                        comboLicense_Type.SelectedValue = (int)LicenseTypes.TimeLimited;
                    else
                        comboLicense_Type.SelectedValue = (int)numLicenseType.Value;
                }
                else // Not a valid license so use numLicenseType.Value to choose Combo box item
                    comboLicense_Type.SelectedValue = (int)numLicenseType.Value;
            }

            // A licensing library below the minimum version makes the form show an error and close
            // right after loading.
            if (!LicenseFunctions.IsLibVersionValid())
            {
                MessageBox.Show(this, "DormeRoLib.dll version is below the minimum required", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        #endregion Form Load Event Handler

        #region Form Bind Functions

        /// <summary>
        /// Fills the license-type list with one row per LicenseTypes value. The row's Value is the
        /// enum's integer and its Name is the enum member's name, and the first enum member is
        /// selected.
        /// </summary>
        private void BindLicenseTypeList()
        {
            comboLicense_Type.DataSource = null;
            comboLicense_Type.Items.Clear();

            DataTable listTable = new DataTable();
            listTable.Columns.Add("Value", typeof(int));
            listTable.Columns.Add("Name", typeof(string));

            // Enum.GetValues returns the values in ascending order of their numbers, so the list
            // order follows the enum's numbering.
            Array types = Enum.GetValues(typeof(LicenseTypes));

            foreach (int type in types)
            {
                DataRow listRow = listTable.NewRow();
                listRow["Value"] = type;
                listRow["Name"] = ((LicenseTypes)type).ToString();
                listTable.Rows.Add(listRow); listRow = null;
            }

            comboLicense_Type.DisplayMember = "Name";
            comboLicense_Type.ValueMember = "Value";
            comboLicense_Type.DataSource = listTable;

            comboLicense_Type.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds the three model lists (single, volume and license server) to one table holding the
        /// Basic, Remote Monitoring and Full ProductModels values.
        /// </summary>
        private void BindModelLists()
        {
            comboSingle_Kiosk_Level.DataSource = null;
            comboSingle_Kiosk_Level.Items.Clear();
            comboVol_Kiosk_Level.DataSource = null;
            comboVol_Kiosk_Level.Items.Clear();
            comboLicSvr_Kiosk_Level.DataSource = null;
            comboLicSvr_Kiosk_Level.Items.Clear();

            // All three lists share this one DataTable within the form's BindingContext, so they
            // share a single current position. Moving one list moves the others.
            DataTable listTable = new DataTable();
            listTable.Columns.Add("Value", typeof(int));
            listTable.Columns.Add("Name", typeof(string));

            DataRow listRow = null;

            listRow = listTable.NewRow();
            listRow["Value"] = (int)ProductModels.DormeRoBasic;
            listRow["Name"] = "Basic";
            listTable.Rows.Add(listRow); listRow = null;

            listRow = listTable.NewRow();
            listRow["Value"] = (int)ProductModels.DormeRoRemoteMonitoring;
            listRow["Name"] = "Remote Monitoring";
            listTable.Rows.Add(listRow); listRow = null;

            listRow = listTable.NewRow();
            listRow["Value"] = (int)ProductModels.DormeRoFull;
            listRow["Name"] = "Full";
            listTable.Rows.Add(listRow); listRow = null;

            comboSingle_Kiosk_Level.DisplayMember = "Name";
            comboSingle_Kiosk_Level.ValueMember = "Value";
            comboSingle_Kiosk_Level.DataSource = listTable;

            comboVol_Kiosk_Level.DisplayMember = "Name";
            comboVol_Kiosk_Level.ValueMember = "Value";
            comboVol_Kiosk_Level.DataSource = listTable;

            comboLicSvr_Kiosk_Level.DisplayMember = "Name";
            comboLicSvr_Kiosk_Level.ValueMember = "Value";
            comboLicSvr_Kiosk_Level.DataSource = listTable;

            // Index 0 is Basic after binding, so every list starts on Basic.
            comboSingle_Kiosk_Level.SelectedIndex = 0;
            comboVol_Kiosk_Level.SelectedIndex = 0;
            comboLicSvr_Kiosk_Level.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds the proxy-option list to the three ProxyModes values. Index 0 is NoProxy, which
        /// keeps the custom proxy fields disabled to start with.
        /// </summary>
        private void BindProxyTypeList()
        {
            comboLicense_Proxy.DataSource = null;
            comboLicense_Proxy.Items.Clear();

            DataTable listTable = new DataTable();
            listTable.Columns.Add("Value", typeof(int));
            listTable.Columns.Add("Name", typeof(string));

            DataRow listRow = null;

            listRow = listTable.NewRow();
            listRow["Value"] = (int)ProxyModes.NoProxy;
            listRow["Name"] = "No Proxy Settings Needed";
            listTable.Rows.Add(listRow); listRow = null;

            listRow = listTable.NewRow();
            listRow["Value"] = (int)ProxyModes.DefaultProxy;
            listRow["Name"] = "Use Internet Explorer Settings";
            listTable.Rows.Add(listRow); listRow = null;

            listRow = listTable.NewRow();
            listRow["Value"] = (int)ProxyModes.CustomProxy;
            listRow["Name"] = "Use Custom Proxy Settings";
            listTable.Rows.Add(listRow); listRow = null;

            comboLicense_Proxy.DisplayMember = "Name";
            comboLicense_Proxy.ValueMember = "Value";
            comboLicense_Proxy.DataSource = listTable;

            comboLicense_Proxy.SelectedIndex = 0;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shows the group box that fits the selected license type and adjusts the sizes and
        /// positions of controls inside it. Outside settings population, it also recomputes
        /// numLicenseType so that save uses the derived type.
        /// </summary>
        private void comboLicense_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while the DataSource is being set during binding. Returning
            // here stops the enum cast below from failing.
            if (comboLicense_Type.SelectedValue == null) return;

            switch ((LicenseTypes)comboLicense_Type.SelectedValue)
            {
                case LicenseTypes.SingleUser:
                    grpSingle_Lic.Visible = true;
                    grpVolume_Lic.Visible = false;
                    grpLicSvr.Visible = false;
                    grpElectronic_License.Visible = true;
                    lblExpDate.Visible = false;
                    dtpExpDate.Visible = false;
                    // Without the expiry-date row, the Get Electronic License button moves up to y
                    // = 125. TimeLimited moves it back to y = 143, below the date picker.
                    btnGet_E_License.Location = new System.Drawing.Point(64, 125);
                    txtSingle_Lic_Key.Size = new Size(135, 22);
                    break;
                case LicenseTypes.MultiUser:
                    // MultiUser and Volume share one group box. Only the caption and the
                    // visibility of the user-count controls differ, and Volume also resets the
                    // user count to 0.
                    grpVolume_Lic.Text = "Multi-User License Information";
                    grpVolume_Lic.Visible = true;
                    grpSingle_Lic.Visible = false;
                    grpLicSvr.Visible = false;
                    lblUser_Count.Visible = true;
                    numUser_Count.Visible = true;
                    grpElectronic_License.Visible = false;
                    break;
                case LicenseTypes.Volume:
                    grpVolume_Lic.Text = "Volume License Information";
                    numUser_Count.Value = 0;
                    grpVolume_Lic.Visible = true;
                    grpSingle_Lic.Visible = false;
                    grpLicSvr.Visible = false;
                    lblUser_Count.Visible = false;
                    numUser_Count.Visible = false;
                    grpElectronic_License.Visible = false;
                    break;
                case LicenseTypes.TimeLimited:
                    grpSingle_Lic.Visible = true;
                    grpVolume_Lic.Visible = false;
                    grpLicSvr.Visible = false;
                    grpElectronic_License.Visible = true;
                    lblExpDate.Visible = true;
                    dtpExpDate.Visible = true;
                    btnGet_E_License.Location = new System.Drawing.Point(64, 143);
                    // An empty key or a Short key keeps the single-key box at its narrow width of
                    // 135. A longer time-limited key widens the box to 463 so the whole key fits.
                    if (string.IsNullOrEmpty(lblLicense_Key.Text) || LicenseFunctions.CheckTimeLimitedLicMode(lblLicense_Key.Text) == KWLicenseTypes.Short)
                        txtSingle_Lic_Key.Size = new Size(135, 22);
                    else
                        txtSingle_Lic_Key.Size = new Size(463, 22);
                    break;
                case LicenseTypes.Subscription:
                    grpSingle_Lic.Visible = true;
                    grpVolume_Lic.Visible = false;
                    grpLicSvr.Visible = false;
                    grpElectronic_License.Visible = true;
                    lblExpDate.Visible = false;
                    dtpExpDate.Visible = false;
                    btnGet_E_License.Location = new System.Drawing.Point(64, 125);
                    if (string.IsNullOrEmpty(lblLicense_Key.Text) || LicenseFunctions.CheckTimeLimitedLicMode(lblLicense_Key.Text) == KWLicenseTypes.Short)
                        txtSingle_Lic_Key.Size = new Size(135, 22);
                    else
                        txtSingle_Lic_Key.Size = new Size(463, 22);
                    break;
                // A license-server license hides both key groups and the electronic-licensing
                // group. It saves the server URL and password instead of a key.
                case LicenseTypes.LicenseServer:
                    grpSingle_Lic.Visible = false;
                    grpVolume_Lic.Visible = false;
                    grpLicSvr.Visible = true;
                    grpElectronic_License.Visible = false;
                    break;
                default:
                    break;
            }

            // While stored values are being loaded, the stored numLicenseType must not be
            // overwritten by a recomputed one.
            if (SubMain.Settings.IsPopulating) return;

            // Change License Count and Level
            // Change the numLicenseType value
            KWLicenseTypes licenseType = LicenseFunctions.ConvertToKWLicenseType((LicenseTypes)comboLicense_Type.SelectedValue);

            // Check the license again
            if (licenseType == KWLicenseTypes.UNKNOWN || licenseType == KWLicenseTypes.Short)
                licenseType = LicenseFunctions.CheckSingleUserLicMode(txtSystem_Code.Text, lblLicense_Key.Text);
            else if (licenseType == KWLicenseTypes.MultiUser && (LicenseTypes)comboLicense_Type.SelectedValue == LicenseTypes.TimeLimited || (LicenseTypes)comboLicense_Type.SelectedValue == LicenseTypes.Subscription)
                licenseType = (lblLicense_Key.Text.Length < 1) ?
                    KWLicenseTypes.Short :
                    LicenseFunctions.CheckTimeLimitedLicMode(lblLicense_Key.Text);

            // Update the NumLicenseType
            numLicenseType.Value = (int)licenseType;
        }

        /// <summary>
        /// The hidden key label is the single source of truth. Each change to it is pushed into
        /// both visible key boxes, so switching between the single and volume layouts shows the
        /// same key.
        /// </summary>
        private void lblLicense_Key_TextChanged(object sender, EventArgs e)
        {
            txtSingle_Lic_Key.Text = lblLicense_Key.Text;
            txtVol_Lic_Key.Text = lblLicense_Key.Text;
        }

        /// <summary>
        /// Typing in either key box writes back to the hidden label. This is skipped while settings
        /// are populating, so loaded values flow only from the label to the boxes.
        /// </summary>
        private void txtSingle_Lic_Key_TextChanged(object sender, EventArgs e)
        {
            if (SubMain.Settings.IsPopulating) return;
            lblLicense_Key.Text = txtSingle_Lic_Key.Text;
        }

        private void txtVol_Lic_Key_TextChanged(object sender, EventArgs e)
        {
            if (SubMain.Settings.IsPopulating) return;
            lblLicense_Key.Text = txtVol_Lic_Key.Text;
        }

        /// <summary>
        /// The hidden numModel holds the stored model number. When it changes, all three model
        /// lists are moved to the matching entry.
        /// </summary>
        private void numModel_ValueChanged(object sender, EventArgs e)
        {
            comboSingle_Kiosk_Level.SelectedValue = (int)numModel.Value;
            comboVol_Kiosk_Level.SelectedValue = (int)numModel.Value;
            comboLicSvr_Kiosk_Level.SelectedValue = (int)numModel.Value;
        }

        /// <summary>
        /// Shared by all three model lists. Outside population, the user's choice is written into
        /// numModel, which then syncs the other two lists.
        /// </summary>
        private void combo_Kiosk_Level_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SubMain.Settings.IsPopulating) return;

            ComboBox combo = sender as ComboBox;

            if (combo == null || combo.SelectedValue == null) return;

            numModel.Value = (int)combo.SelectedValue;
        }

        #endregion Event Handlers

        #endregion

        #endregion

        #region License Functions & Event Handlers

        #region Save License Event Handlers

        /// <summary>
        /// Saves the license. A license-server entry gets a connection test; any other type gets
        /// local key validation. The settings are then written, the in-memory license fields in
        /// SubMain are updated, and the form closes.
        /// </summary>
        private void btnSave_License_Click(object sender, EventArgs e)
        {
            // The key is stored in upper case. Because the label mirrors into the boxes, the
            // visible boxes also show the upper-case key.
            this.lblLicense_Key.Text = lblLicense_Key.Text.ToUpper();

            // A numModel value outside ProductModels, for example 0 if that number is not an enum
            // member, falls back to DormeRoBasic.
            ProductModels model = (ProductModels)(Enum.IsDefined(typeof(ProductModels), (int)numModel.Value) ?
                numModel.Value : (int)ProductModels.DormeRoBasic);

            KWLicenseTypes licenseType = (KWLicenseTypes)(int)numLicenseType.Value;
            // The license-server branch shows a wait cursor, normalizes the URL to https, and
            // tests the connection. On failure it asks whether to save anyway.
            if (licenseType == KWLicenseTypes.LicenseServer)
            {
                Cursor = Cursors.WaitCursor;
                string serverMessage;
                int prefixIndex;
                try
                {
                    prefixIndex = txtLicSvrUrl.Text.IndexOf("http://", StringComparison.CurrentCultureIgnoreCase);
                    if (prefixIndex == 0)
                    {
                        txtLicSvrUrl.Text = txtLicSvrUrl.Text.Remove(0, 7);
                        txtLicSvrUrl.Text = "https://" + txtLicSvrUrl.Text;
                    }
                    else if (!txtLicSvrUrl.Text.StartsWith("https://", StringComparison.CurrentCultureIgnoreCase))
                        txtLicSvrUrl.Text = "https://" + txtLicSvrUrl.Text;
                    // Sends a version request using the password, the model and the chosen client
                    // certificate. On failure, serverMessage holds the server's text or the error
                    // text.
                    if (!KWLSConnTest(txtLicSvrUrl.Text, txtLicSvrPass.Text, model, KWLSClientCertificate,out serverMessage))
                    {
                        DialogResult result = MessageBox.Show(this, "Failed to communicate with the specified DormeRo License Server instance.\r\nThe following error occurred:\r\n\r\n" + 
                        (serverMessage ?? "[UNKNOWN ERROR]")  + "\r\n\r\nWould you like to save these settings anyway?", "Communication Failure", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        // Any answer other than Yes ends the save without writing anything. The
                        // finally block still restores the cursor.
                        if (result != DialogResult.Yes)
                            return;
                    }
                }
                finally
                {
                    // Runs on both the early return and a normal exit, so the wait cursor never
                    // stays on.
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                // An unknown type, and a MultiUser type while the list shows TimeLimited or
                // Subscription, are re-derived from the key. The result is written to
                // numLicenseType so the saved type matches it.
                if (licenseType == KWLicenseTypes.UNKNOWN) // License type is unknown
                {
                    licenseType = LicenseFunctions.CheckSingleUserLicMode(txtSystem_Code.Text, lblLicense_Key.Text);
                    numLicenseType.Value = (int)licenseType;
                }
                else if (licenseType == KWLicenseTypes.MultiUser)
                    if ((LicenseTypes)comboLicense_Type.SelectedValue == LicenseTypes.TimeLimited
                        || (LicenseTypes)comboLicense_Type.SelectedValue == LicenseTypes.Subscription)
                    {
                        licenseType = LicenseFunctions.CheckTimeLimitedLicMode(lblLicense_Key.Text);
                        numLicenseType.Value = (int)licenseType;
                    }

                // Do checks based on license tyoe.
                if (licenseType == KWLicenseTypes.Volume || licenseType == KWLicenseTypes.MultiUser)
                    SubMain.DoKWLBnDL(false);

                // For Volume and MultiUser, SubMain.DoKWLBnDL(false) runs before ValidateCode,
                // which is given the KWLBn.dat path under install_path. An invalid key shows a
                // message and stops without saving.
                string val;

                // Validate the Settings
                if (!LicenseFunctions.ValidateCode(model, licenseType, lblLicense_Key.Text, (int)numUser_Count.Value, txtComp_Name.Text, SubMain.install_path + (@"\KWLBn.dat"), out val))
                {
                    string msg = "" +
                        "License is Invalid." +
                        "\r\nVerify that your 'DormeRo Model' and" +
                        "\r\nother license fields are correct.";
                    MessageBox.Show(msg, "Invalid License", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    msg = null;
                    return;
                }
            }

            // Form data is saved first. The certificate values are then set on their rows by hand
            // and all changes are accepted, before SyekTercesTes edits further rows and
            // Save_Settings writes the licensing tab.
            SubMain.Settings.Save_Form_Data(((byte)kw_tabs.licensing));
            SubMain.Settings["License", "KWLSClientCertStoreType"][SubMain.Settings.current_value] = (int)KWLSClientCertLoc;
            SubMain.Settings["License", "KWLSClientCertThumbprint"][SubMain.Settings.current_value] = KWLSCientCertThumb;
            SubMain.Settings.KwSettings.AcceptChanges();

            // The rows edited here change after AcceptChanges has run, so they are left in a
            // modified state when Save_Settings is called.
            SyekTercesTes();

            // Write Out Settings Changes and save as model bin
            SubMain.Settings.Save_Settings(true, SubMain.reg_location, kw_tabs.licensing.ToString());

            //update variables that track license key settings
            SubMain.valid_lic = true;
            // Mirrors the saved values into SubMain's license fields, so the main window's
            // UpdateLicState sees the new license without reloading settings.
            SubMain.lic_type = (int)numLicenseType.Value;
            SubMain.lic_comp = txtComp_Name.Text;
            SubMain.lic_count = (int)numUser_Count.Value;
            SubMain.lic_key = lblLicense_Key.Text;
            SubMain.lic_model = model;

            // Update license state in Main Window
            SubMain.Main_Form.UpdateLicState();

            MessageBox.Show("License Details Verified and Saved", "License Valid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            Close();
        }

        #endregion Save License Event Handlers

        #region Generate Electronic License Event Handlers

        /// <summary>
        /// Requests a key from the electronic licensing service, using the transaction number, the
        /// authorization code, the system code and the proxy settings. On success it fills the key
        /// fields and triggers a normal save.
        /// </summary>
        private void btnGet_E_License_Click(object sender, EventArgs e)
        {
            // The same fallback as in save applies: a numModel value that is not a ProductModels
            // member is sent as DormeRoBasic.
            ProductModels model = (Enum.IsDefined(typeof(ProductModels), (int)numModel.Value) ? (ProductModels)(int)numModel.Value : ProductModels.DormeRoBasic);
            ProductCodes product = ProductCodes.KWK;

            LicenseTypes licType = (LicenseTypes)comboLicense_Type.SelectedValue;

            // Get systemCode
            string systemCode = txtSystem_Code.Text;

            // The system-code box may contain the literal text <ERROR>. In that case nothing is
            // sent and the user is pointed to the event log.
            if (systemCode == "<ERROR>")
            {
                MessageBox.Show(this, "Your system code is not valid.\r\nPlease check your event log\r\nfor possible causes.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Get transString
            string transString = txtTransaction_Number.Text;

            // Transaction number field is empty
            if (transString.Trim().Length < 1)
            {   //Show error message
                MessageBox.Show(this, "The transaction number field appears to be empty.\r\nThis value must be provided in order to get an electronic license.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // Get authString
            string authString = txtAuth_Code.Text;

            // Authorization code field is empty
            if (authString.Trim().Length < 1)
            {   //Show error message
                MessageBox.Show(this, "The authorization code field appears to be empty.\r\nThis value must be provided in order to get an electronic license.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Get systemID value
            string systemID = "(NULL)          ";
            // A blank system ID keeps the fixed default text; anything else is sent as typed,
            // without trimming.
            if (txtSystem_ID.Text.Trim().Length > 0)
                systemID = txtSystem_ID.Text;


            // Get proxy settings
            ProxyInfo proxy = new ProxyInfo();
            // The proxy mode comes from the list's bound value. The server, port and credential
            // boxes are read even when they are disabled.
            proxy.ProxyMode = (ProxyModes)comboLicense_Proxy.SelectedValue;
            proxy.Server = txtLicense_Proxy_Server.Text;
            // The port is appended only when it is non-empty and numeric. For example, server
            // "host" with port "8080" gives "host:8080", while a non-numeric port is dropped.
            if (txtLicense_Proxy_Port.Text != "" && Utils.IsNumeric(txtLicense_Proxy_Port.Text))
                proxy.Server += ":" + txtLicense_Proxy_Port.Text;
            proxy.Pass = txtLicense_Proxy_Password.Text;
            if (txtLicense_Proxy_User.Text.IndexOf(@"\") >= 0)
            {
                proxy.Domain = txtLicense_Proxy_User.Text.Split('\\')[0];
                proxy.User = txtLicense_Proxy_User.Text.Split('\\')[1];
            }
            else
            {
                proxy.User = txtLicense_Proxy_User.Text;
                proxy.Domain = string.Empty;
            }

            // Only TimeLimited sends the picked expiry date; every other type sends
            // DateTime.MinValue.
            DateTime exp = licType == LicenseTypes.TimeLimited ? this.dtpExpDate.Value : DateTime.MinValue;

            // Get company name
            string company = Environment.MachineName;

            // The company sent depends on the type. Subscription sends a fresh GUID, MultiUser and
            // Volume send the typed company name, and the other types send the machine name.
            bool bindLic = licType == LicenseTypes.Subscription;

            // Subscription
            if (bindLic)
                company = Guid.NewGuid().ToString();
            // Multi-User and Volume
            else if (licType == LicenseTypes.MultiUser || licType == LicenseTypes.Volume)
                company = txtComp_Name.Text;

            // Get license code from the license server
            string licString;

            // company is passed by reference, so the service can return a different name. On
            // failure, licString holds the error text that is shown.
            if (!LicenseFunctions.GetLicenseCode(systemCode, model, product, exp, transString, authString, ref company, systemID, bindLic, ELicURL, proxy, out licString))
            {
                ShowErrorMessage(licString);
                return;
            }
            else
            {
                //set license type based on license
                if ((int)licType == (int)LicenseTypes.SingleUser)
                    numLicenseType.Value = (int)LicenseFunctions.CheckSingleUserLicMode(txtSystem_Code.Text, licString);
                else if (licType == LicenseTypes.TimeLimited || licType == LicenseTypes.Subscription)
                    numLicenseType.Value = (int)LicenseFunctions.CheckTimeLimitedLicMode(licString);

                // if time limited license bind it
                if (licType == LicenseTypes.TimeLimited)
                {
                    // A time-limited key that is not Short is bound to this machine before it is
                    // used. A failed bind stops the process without saving.
                    if (LicenseFunctions.CheckTimeLimitedLicMode(licString) != KWLicenseTypes.Short)
                    {
                        string ErrorMsg;
                        if (!LicenseFunctions.BindLicense(ref licString, out ErrorMsg))
                        {
                            ShowErrorMessage("Error binding license.");
                            return;
                        }
                    }
                }

                // Runs after the type checks and the binding step, and before the license fields
                // are filled in.
                SubMain.DoAdapterInfoLog(11);
                //if time limited or subscription license
                if(licType == LicenseTypes.TimeLimited || licType == LicenseTypes.Subscription)
                { //then company name and client count is ignored 
                    //but needs to be set for the next step in save license
                    txtComp_Name.Text = company;
                    // Save validates with the company name and user count, so they are set to the
                    // company value and 1 for time-limited and subscription keys.
                    numUser_Count.Value = 1;
                }

                // A non-empty company from the service overwrites the company box, and the mirror
                // handler copies it to the second company box.
                if (!string.IsNullOrEmpty(company)) this.txtComp_Name.Text = company;

                // Update license key field
                lblLicense_Key.Text = licString;

                // Save this license
                btnSave_License.PerformClick();
            }
        }

        /// <summary>
        /// Enables the server, port, user and password fields only for CustomProxy; the other modes
        /// disable them all.
        /// </summary>
        private void comboLicense_Proxy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboLicense_Proxy.SelectedValue == null) return;

            if ((int)comboLicense_Proxy.SelectedValue == (int)ProxyModes.CustomProxy)
            {
                lblLicense_Proxy_Server.Enabled = true;
                txtLicense_Proxy_Server.Enabled = true;
                lblLicense_Proxy_Port.Enabled = true;
                txtLicense_Proxy_Port.Enabled = true;
                lblLicense_Proxy_User.Enabled = true;
                txtLicense_Proxy_User.Enabled = true;
                lblLicense_Proxy_Password.Enabled = true;
                txtLicense_Proxy_Password.Enabled = true;
            }
            else
            {
                lblLicense_Proxy_Server.Enabled = false;
                txtLicense_Proxy_Server.Enabled = false;
                lblLicense_Proxy_Port.Enabled = false;
                txtLicense_Proxy_Port.Enabled = false;
                lblLicense_Proxy_User.Enabled = false;
                txtLicense_Proxy_User.Enabled = false;
                lblLicense_Proxy_Password.Enabled = false;
                txtLicense_Proxy_Password.Enabled = false;
            }
        }
        #endregion Generate Electronic License Event Handlers

        #region Witchcraft!!

        /// <summary>
        /// Saves the non-serial values to the Registry
        /// </summary>
        private void SyekTercesTes()
        {
            // Writes three version numbers from VersionInfo.KW_Version, and SHA1 and MD5 hashes of
            // VersionInfo.KW_DemoString, into rows under the HKCR\KwInstall\Parameters key path.
            // Any missing row is created first.
            DataRow[] sRows = null;

            sRows = SubMain.Settings.KwSettings.Select(@"registry_value_name = 'Major' AND " +
                @"registry_key_path = 'HKCR\KwInstall\Parameters' AND is_depricated = false");

            // No matching row means one is added. More than one matching row throws
            // KWConfigException, so duplicates are never silently overwritten.
            if (sRows.Length == 0)
            {
                var row = SubMain.Settings.add_row(@"HKCR\KwInstall\Parameters", @"Major", @"dword", true, 7, kw_tabs.licensing, 0, string.Empty, string.Empty, int.MinValue, int.MaxValue, 0);
                sRows = new DataRow[] { row };
            }
            else if (sRows.Length > 1)
                throw new KWConfigException("Assert Failed in FormLicense.btnSave_License_Click()!!" +
                    "\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:" +
                    "\r\nregistry_value_name = 'Major' AND registry_key_path = 'HKCR\\KwInstall\\Parameters'" +
                    "\r\nNumber of rows returned:\r\n" + sRows.Length.ToString());

            // Element 0 goes to Major. The next two blocks write element 1 to Minor and element 2
            // to Point in the same way.
            sRows[0]["current_value"] = (int)VersionInfo.KW_Version[0];
            sRows = null;

            sRows = SubMain.Settings.KwSettings.Select(@"registry_value_name = 'Minor' AND " +
                @"registry_key_path = 'HKCR\KwInstall\Parameters' AND is_depricated = false");

            if (sRows.Length == 0)
            {
                var row = SubMain.Settings.add_row(@"HKCR\KwInstall\Parameters", @"Minor", @"dword", true, 7, kw_tabs.licensing, 0, string.Empty, string.Empty, int.MinValue, int.MaxValue, 0);
                sRows = new DataRow[] { row };
            }
            else if (sRows.Length > 1)
                throw new KWConfigException("Assert Failed in FormLicense.btnSave_License_Click()!!" +
                    "\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:" +
                    "\r\nregistry_value_name = 'Minor' AND registry_key_path = 'HKCR\\KwInstall\\Parameters'" +
                    "\r\nNumber of rows returned:\r\n" + sRows.Length.ToString());

            sRows[0]["current_value"] = (int)VersionInfo.KW_Version[1];
            sRows = null;

            sRows = SubMain.Settings.KwSettings.Select(@"registry_value_name = 'Point' AND " +
                @"registry_key_path = 'HKCR\KwInstall\Parameters' AND is_depricated = false");

            if (sRows.Length == 0)
            {
                var row = SubMain.Settings.add_row(@"HKCR\KwInstall\Parameters", @"Point", @"dword", true, 7, kw_tabs.licensing, 0, string.Empty, string.Empty, int.MinValue, int.MaxValue, 0);
                sRows = new DataRow[] { row };
            }
            else if (sRows.Length > 1)
                throw new KWConfigException("Assert Failed in FormLicense.btnSave_License_Click()!!" +
                    "\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:" +
                    "\r\nregistry_value_name = 'Point' AND registry_key_path = 'HKCR\\KwInstall\\Parameters'" +
                    "\r\nNumber of rows returned:\r\n" + sRows.Length.ToString());

            sRows[0]["current_value"] = (int)VersionInfo.KW_Version[2];
            sRows = null;

            sRows = SubMain.Settings.KwSettings.Select(@"registry_value_name = 'GeorgeWestinghouse' AND " +
                @"registry_key_path = 'HKCR\KwInstall\Parameters' AND is_depricated = false");

            if (sRows.Length == 0)
            {
                var row = SubMain.Settings.add_row(@"HKCR\KwInstall\Parameters", @"GeorgeWestinghouse", @"string", true, 7, kw_tabs.licensing, 0, string.Empty, string.Empty, string.Empty);
                sRows = new DataRow[] { row };
            }
            else if (sRows.Length > 1)
                throw new KWConfigException("Assert Failed in FormLicense.btnSave_License_Click()!!" +
                    "\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:" +
                    "\r\nregistry_value_name = 'GeorgeWestinghouse' AND registry_key_path = 'HKCR\\KwInstall\\Parameters'" +
                    "\r\nNumber of rows returned:\r\n" + sRows.Length.ToString());

            // These two string rows hold hashes of one source string, SHA1 here and MD5 in the
            // last block. Each uses its own find-or-add step.
            sRows[0]["current_value"] = Crypto.SHA1_HashA(VersionInfo.KW_DemoString);
            sRows = null;

            sRows = SubMain.Settings.KwSettings.Select(@"registry_value_name = 'NikolaTesla' AND " +
                @"registry_key_path = 'HKCR\KwInstall\Parameters' AND is_depricated = false");

            if (sRows.Length == 0)
            {
                var row = SubMain.Settings.add_row(@"HKCR\KwInstall\Parameters", @"NikolaTesla", @"string", true, 7, kw_tabs.licensing, 0, string.Empty, string.Empty, string.Empty);
                sRows = new DataRow[] { row };
            }
            else if (sRows.Length > 1)
                throw new KWConfigException("Assert Failed in FormLicense.btnSave_License_Click()!!" +
                    "\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:" +
                    "\r\nregistry_value_name = 'NikolaTesla' AND registry_key_path = 'HKCR\\KwInstall\\Parameters'" +
                    "\r\nNumber of rows returned:\r\n" + sRows.Length.ToString());

            sRows[0]["current_value"] = Crypto.MD5_HashA(VersionInfo.KW_DemoString);
        }

        #endregion

        #endregion Electronic License & Witchcraft

        #region Miscellaneous Event Handlers & Functions

        /// <summary>
        /// Shows an error box owned by this form and returns the button the user pressed.
        /// </summary>
        private DialogResult ShowErrorMessage(string Message)
        {
            return MessageBox.Show(this, Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void linkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        #endregion Miscellaneous Event Handlers & Functions

        /// <summary>
        /// Keeps the company box in the single-user group in step with the one in the volume group.
        /// Either box can be edited, and both end up with the same text.
        /// </summary>
        private void txtComp_Name_2_TextChanged(object sender, EventArgs e)
        {
            if (compchangeevent) return;

            compchangeevent = true;
            this.txtComp_Name.Text = txtComp_Name_2.Text;
            compchangeevent = false;
        }

        private void txtComp_Name_TextChanged(object sender, EventArgs e)
        {
            if (compchangeevent) return;

            compchangeevent = true;
            this.txtComp_Name_2.Text = txtComp_Name.Text;
            compchangeevent = false;
        }

        /// <summary>
        /// Posts a version request to the license server's getversion.kwls endpoint. It returns
        /// true only when the server reports SUCCESS and its reply includes an SVN revision, which
        /// is then placed in data. Otherwise data holds the server's text, the exception message,
        /// or the result code's name.
        /// </summary>
        internal static bool KWLSConnTest(string url, string pass, ProductModels Model, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert, out string data)
        {
            data = string.Empty;

            RESULTCODES res;

            try
            {
                // The request timeout is 30000 ms, which is 30 seconds. Disposing the client at
                // the end of the using block puts back the previous certificate-validation
                // callback.
                using (KWLSWebClient client = new KWLSWebClient(30000) { ClientCertificate = clientCert })
                {
                    // Set the SID
                    string sid;

                    // Builds the machine identity from the WinNT directory entry for this
                    // computer. It takes the objectSID of the entry's first child, reduces it to
                    // the account-domain part, and sends that as base64.
                    var domainSID = new SecurityIdentifier((byte[])(new DirectoryEntry("WinNT://" + Environment.MachineName + ",Computer")).Children.Cast<DirectoryEntry>().First().InvokeGet("objectSID"), 0).AccountDomainSid;
                    byte[] sidBinary = new byte[domainSID.BinaryLength];
                    domainSID.GetBinaryForm(sidBinary, 0);
                    sid = Convert.ToBase64String(sidBinary);

                    LicenseLeaseRequest llr = new LicenseLeaseRequest();
                    llr.PC = pass;
                    // The revision of DormeRo.exe under install_path is parsed into a number. An
                    // unparseable value becomes null.
                    llr.REV = ParseSVNOutput(FormAboutWindow.get_SVN_Revision(SubMain.install_path + @"\DormeRo.exe", 3456));
                    llr.PID = (LicenseServerProductTypes)Model;
                    llr.CHN = Dns.GetHostName();
                    llr.CIP = GetFirstIPv4Address();
                    llr.KID = sid;
                    llr.SID = string.Empty;
                    NameValueCollection requestvalues = new NameValueCollection();
                    requestvalues.Add("data", llr.ToString());
                    var vRes = client.UploadValues(url + (url.EndsWith("/") ? string.Empty : @"/") + "getversion.kwls", requestvalues);

                    // The KWLS_RESULT response header is required and must parse as a RESULTCODES
                    // name. If it is missing or unparseable, the request counts as an invalid
                    // response and goes to the catch block.
                    if (string.IsNullOrEmpty(client.ResponseHeaders["KWLS_RESULT"]) || !Enum.TryParse<RESULTCODES>(client.ResponseHeaders["KWLS_RESULT"], out res))
                    {
                        throw new Exception("Invalid response received from server.");
                    }
                    if (res == RESULTCODES.SUCCESS)
                    {
                        if (vRes == null || vRes.Length <= 0)
                        {
                            throw new Exception("Invalid data received from server.");
                        }
                        // A SUCCESS result still fails when the body is empty or carries no
                        // revision.
                        LicenseLeaseResponse llclr = LicenseLeaseResponse.FromString(Encoding.UTF8.GetString(vRes));
                        if (!llclr.SVNRevision.HasValue)
                        {
                            throw new Exception("Invalid data received from server.");
                        }
                        data = llclr.SVNRevision.ToString();
                        return true;
                    }
                    else
                    {
                        // On a non-success code, any body text becomes the message shown to the
                        // user.
                        if (vRes != null && vRes.Length > 0)
                        {
                            data = Encoding.UTF8.GetString(vRes);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the try block, including directory and DNS lookups, is
                // reported through data instead of being rethrown.
                res = RESULTCODES.EXCEPTION;
                data = ex.Message;
            }
            // When there is no text to show, the result-code name is used instead, such as the
            // EXCEPTION name.
            if (string.IsNullOrEmpty(data))
                data = res.ToString();
            return false;
        }

        private static string GetFirstIPv4Address()
        {
            return GetFirstIPv4Address(Dns.GetHostEntry(Dns.GetHostName()).AddressList);
        }
        
        private static string GetFirstIPv4Address(IPAddress[] addrs)
        {
            if (addrs == null)
                return IPAddress.None.ToString();
            foreach (var addr in addrs)
            {
                if (addr.GetAddressBytes().Length == 4)
                    return addr.ToString();
            }
            return IPAddress.None.ToString();
        }
        /// <summary>
        /// Turns revision text into an integer. It removes the letters r, M, S and P, and keeps the
        /// part after the last colon. For example, "1234:1240M" becomes "1240". Null or non-numeric
        /// input returns null.
        /// </summary>
        private static int? ParseSVNOutput(string SVNRev)
        {
            try
            {
                string tmp = SVNRev.Replace("r", string.Empty).Replace("M", string.Empty).Replace("S", string.Empty).Replace("P", string.Empty);
                if (tmp.Contains(":"))
                {
                    var split = tmp.Split(':');
                    tmp = split[split.Length - 1];
                }
                int val = int.Parse(tmp);

                return val;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens the certificate picker preset to the current location and thumbprint. The form's
        /// values change only when the user presses OK, and they are saved only with the rest of
        /// the license.
        /// </summary>
        private void btnKWLSClientCert_Click(object sender, EventArgs e)
        {
            using (var dialog = new DialogClientCertPicker())
            {
                dialog.StoreLocation = (DialogClientCertPicker.CertificateLocations)KWLSClientCertLoc;
                dialog.Thumbprint = KWLSCientCertThumb;
                if (DialogResult.OK != dialog.ShowDialog(this))
                    return;
                KWLSClientCertLoc = (int)dialog.StoreLocation;
                KWLSCientCertThumb = dialog.Thumbprint;
            }
        }

        /// <summary>
        /// WebClient with a settable timeout and an optional client certificate. While an instance
        /// exists, it installs a process-wide server-certificate callback that follows the
        /// LicenseServerSslIgnoreFlags setting.
        /// </summary>
        internal class KWLSWebClient : WebClient
        {
            /// <summary>
            /// The callback that was in place at construction, put back on Dispose.
            /// </summary>
            private RemoteCertificateValidationCallback oldSslCallback;

            public int Timeout { get; set; }
            public System.Security.Cryptography.X509Certificates.X509Certificate2 ClientCertificate { get; set; }

            /// <summary>
            /// The default timeout is 150000 ms, which is 150 seconds.
            /// </summary>
            public KWLSWebClient() : this(150000)
            {
            }

            public KWLSWebClient(int timeout)
            {
                Timeout = timeout;
                InitiateSSLTrust();
            }

            /// <summary>
            /// Applies Timeout to each request. The client certificate is attached only to HTTP(S)
            /// requests, and only when one is set.
            /// </summary>
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest request = base.GetWebRequest(uri);
                request.Timeout = Timeout;
                HttpWebRequest httpRequest = request as HttpWebRequest;
                if (httpRequest != null && ClientCertificate != null)
                    httpRequest.ClientCertificates.Add(ClientCertificate);
                return request;
            }

            /// <summary>
            /// ServicePointManager's callback is shared by the whole process. Restoring it here
            /// limits the replacement to this client's lifetime.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                ServicePointManager.ServerCertificateValidationCallback = oldSslCallback;
                base.Dispose(disposing);
            }

            /// <summary>
            /// The setting is read inside the callback each time a certificate is checked, not when
            /// the callback is installed.
            /// </summary>
            private void InitiateSSLTrust()
            {
                oldSslCallback = ServicePointManager.ServerCertificateValidationCallback;
                ServicePointManager.ServerCertificateValidationCallback = (certSender, certificate, chain, sslPolicyErrors) =>
                {
                    // A certificate with no errors is accepted. A missing server certificate is
                    // always rejected, whatever the flags say.
                    if (sslPolicyErrors == SslPolicyErrors.None)
                        return true;
                    if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) != 0)
                        return false;

                    // Bit 1 ignores a name mismatch, bit 2 ignores time errors, and bit 8 ignores
                    // an untrusted root. A value of -1 turns all of them off. For example, 9
                    // ignores name mismatches and untrusted roots but not expiry.
                    int ignoreFlags = (int)SubMain.Settings["License", "LicenseServerSslIgnoreFlags"][SubMain.Settings.current_value];
                    bool ignoreNameMismatch = ignoreFlags != -1 && (ignoreFlags & 1) > 0;
                    bool ignoreTimeErrors = ignoreFlags != -1 && (ignoreFlags & 2) > 0;
                    bool ignoreUntrustedRoot = ignoreFlags != -1 && (ignoreFlags & 8) > 0;

                    if (!ignoreNameMismatch && (sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
                        return false;
                    // If the only error is an allowed name mismatch, there are no chain errors and
                    // the certificate is accepted.
                    if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == 0)
                        return true;

                    // Each chain status must be covered by an enabled ignore flag. Any other
                    // status, such as a revocation status, rejects the certificate.
                    foreach (System.Security.Cryptography.X509Certificates.X509ChainStatus status in chain.ChainStatus)
                    {
                        bool timeError = status.Status == System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.NotTimeValid
                            || status.Status == System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.NotTimeNested;
                        if (ignoreTimeErrors && timeError)
                            continue;
                        if (ignoreUntrustedRoot && status.Status == System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.UntrustedRoot)
                            continue;
                        return false;
                    }
                    return true;
                };
            }
        }
    }
}
