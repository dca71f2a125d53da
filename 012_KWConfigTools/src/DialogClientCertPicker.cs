using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Picks the client certificate for the licence server from the personal store of the
    /// current user or of the machine; the choice is kept as a store location and thumbprint.
    /// </summary>
    internal class DialogClientCertPicker : Form
    {
        /// <summary>
        /// Stored as numbers in License\KWLSClientCertStoreType (0 current user, 1 machine).
        /// </summary>
        internal enum CertificateLocations
        {
            /// <summary>
            /// These numbers are also the comboStore indexes, because StoreLocation casts
            /// SelectedIndex straight to this enum.
            /// </summary>
            CurrentUser = 0,
            LocalMachine = 1
        }

        private ComboBox comboStore;
        private ListView lvCerts;
        private Button btnNone, btnOK, btnCancel;
        private string _Thumbprint = string.Empty;

        internal DialogClientCertPicker()
        {
            Controls.Add(new Label() { Text = "Store:", Left = 8, Top = 11, Width = 60 });
            comboStore = new ComboBox() { Name = "comboStore", DropDownStyle = ComboBoxStyle.DropDownList, Left = 70, Top = 8, Width = 200 };
            // Item order must match CertificateLocations.
            comboStore.Items.AddRange(new object[] { "Current User", "Local Machine" });
            comboStore.SelectedIndex = 0;
            // Hooked after the first selection, so constructing the dialog lists nothing.
            comboStore.SelectedIndexChanged += new EventHandler(comboStore_SelectedIndexChanged);
            lvCerts = new ListView() { Name = "lvCerts", View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Left = 8, Top = 36, Width = 480, Height = 180 };
            lvCerts.Columns.Add("Issued To", 160);
            lvCerts.Columns.Add("Issued By", 160);
            lvCerts.Columns.Add("Expires", 140);
            btnNone = new Button() { Name = "btnNone", Text = "None", Left = 8, Top = 224 };
            btnOK = new Button() { Name = "btnOK", Text = "OK", Left = 332, Top = 224 };
            btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 413, Top = 224 };
            btnNone.Click += new EventHandler(btnNone_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { comboStore, lvCerts, btnNone, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(496, 256);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Client Certificate";
            // Listing waits for Load so that a Thumbprint set after construction is selected.
            Load += new EventHandler(DialogClientCertPicker_Load);
        } // end constructor

        internal CertificateLocations StoreLocation
        {
            get { return (CertificateLocations)comboStore.SelectedIndex; }
            // Any value but LocalMachine means the current user.
            set { comboStore.SelectedIndex = (value == CertificateLocations.LocalMachine) ? 1 : 0; }
        }

        /// <summary>
        /// Empty when no certificate is used.
        /// </summary>
        internal string Thumbprint
        {
            get { return _Thumbprint; }
            set { _Thumbprint = value ?? string.Empty; }
        }

        private void DialogClientCertPicker_Load(object sender, EventArgs e)
        {
            ListCertificates();
        } // end DialogClientCertPicker_Load

        private void comboStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListCertificates();
        } // end comboStore_SelectedIndexChanged

        /// <summary>
        /// Lists the certificates with a private key; the one with Thumbprint is selected.
        /// </summary>
        private void ListCertificates()
        {
            lvCerts.Items.Clear();
            X509Store store = new X509Store(StoreName.My, (StoreLocation == CertificateLocations.LocalMachine) ? System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine : System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            try
            {
                // With OpenExistingOnly a missing store throws, and the catch below leaves the
                // list empty.
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    // A client certificate is of no use for authentication without its private
                    // key.
                    if (!cert.HasPrivateKey)
                        continue;
                    ListViewItem item = new ListViewItem(new string[] { cert.GetNameInfo(X509NameType.SimpleName, false), cert.GetNameInfo(X509NameType.SimpleName, true), cert.NotAfter.ToString() });
                    item.Tag = cert.Thumbprint;
                    // Thumbprints are hex text, so a stored value in other letter case still
                    // matches.
                    item.Selected = string.Equals(cert.Thumbprint, _Thumbprint, StringComparison.OrdinalIgnoreCase);
                    lvCerts.Items.Add(item);
                }
            }
            catch (Exception)
            {
                // a store that does not exist lists nothing
            }
            finally
            {
                store.Close();
            }
        } // end ListCertificates

        private void btnNone_Click(object sender, EventArgs e)
        {
            // None returns OK with an empty thumbprint, so the caller clears the setting; Cancel
            // leaves it unchanged.
            _Thumbprint = string.Empty;
            DialogResult = DialogResult.OK;
            Close();
        } // end btnNone_Click

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK with nothing selected keeps the earlier thumbprint.
            if (lvCerts.SelectedItems.Count > 0)
                _Thumbprint = (string)lvCerts.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
            Close();
        } // end btnOK_Click
    } // end class DialogClientCertPicker
} // end namespace KW_ConfigTools
