/*
 * Downloads one file to a local path in a small progress dialog, using either a caller-supplied
 * description, URL and destination or presets chosen by download type. Load starts an asynchronous
 * WebClient download. Progress events drive the bar, and the completion handler sets the dialog
 * result, deletes the file on cancel, error or checksum mismatch, and closes the form. Until a
 * handler sets shouldClose, FormClosing refuses user closes.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Windows.Forms;
using CS_Utility_Lib;
using EZCrypto = CS_Utility_Lib.EZCrypto;

namespace KW_ConfigTools
{
    public partial class FormDownloadFile : Form
    {
        /// <summary>
        /// These are read in the Load handler, so values set after construction but before the form
        /// is shown still apply.
        /// </summary>
        public string DownloadDescription { get; set; }
        public string DownloadUrl { get; set; }
        public string DestinationFilePath { get; set; }

        private WebClient wc;
        private bool shouldClose;

        /// <summary>
        /// Chains to the Other type, which presets nothing, then takes all three values from the
        /// caller.
        /// </summary>
        public FormDownloadFile(string dlDesc, string dlUrl, string dlDestFilePath)
            : this( FileDownloadType.Other )
        {
            this.DownloadDescription = dlDesc;
            this.DownloadUrl = dlUrl;
            this.DestinationFilePath = dlDestFilePath;
        }

        public FormDownloadFile( FileDownloadType dlType )
        {
            InitializeComponent();
            // Each preset puts the file under SubMain.install_path and reads the URL from the
            // ConfigTool settings, using the default value when the current one is empty. Other
            // leaves the properties unset.
            switch ( dlType )
            {
                case FileDownloadType.HelpDesk:
                    this.DownloadDescription = "Help Desk Tool";
                    this.DestinationFilePath = SubMain.install_path + "\\DormeRo_Help_Desk.exe";
                    this.DownloadUrl = SubMain.Settings["ConfigTool", "HelpDeskURL"][SubMain.Settings.current_value] as String;
                    if ( this.DownloadUrl.Length < 1 )
                        this.DownloadUrl = SubMain.Settings["ConfigTool", "HelpDeskURL"][SubMain.Settings.default_value] as String;
                    break;
                case FileDownloadType.TOCRInstaller:
                    this.DownloadDescription = "Driver's License OCR Support Installer";
                    this.DestinationFilePath = SubMain.install_path + "\\files\\ScanShellSetup.exe";
                    this.DownloadUrl = SubMain.Settings["ConfigTool", "ScanShell-Support-URL"][SubMain.Settings.current_value] as String;
                    if ( this.DownloadUrl.Length < 1 )
                        this.DownloadUrl = SubMain.Settings["ConfigTool", "ScanShell-Support-URL"][SubMain.Settings.default_value] as String;
                    break;
                case FileDownloadType.ChipDNAInstaller:
                    this.DownloadDescription = "ChipDNA Support Installer";
                    this.DestinationFilePath = SubMain.install_path + "\\files\\ChipDNAServerSetup.exe";
                    this.DownloadUrl = SubMain.Settings["ConfigTool", "ChipDNA-Support-URL"][SubMain.Settings.current_value] as String;
                    if ( this.DownloadUrl.Length < 1 )
                        this.DownloadUrl = SubMain.Settings["ConfigTool", "ChipDNA-Support-URL"][SubMain.Settings.default_value] as String;
                    break;
            }
        }

        private void FormDownloadFile_Load(object sender, EventArgs e)
        {
            this.Text = "Download " + DownloadDescription;
            lblProgress.Text += "Downloading " + DownloadDescription + ":";
            shouldClose = false;

            wc = new WebClient ( );
            // NoCacheNoStore always fetches from the server and keeps no cached copy.
            wc.CachePolicy = new RequestCachePolicy ( RequestCacheLevel.NoCacheNoStore );

            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler( wc_DownloadProgressChanged );
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler( wc_DownloadFileCompleted );

            try
            {
                // Only errors raised while starting the download land here, such as a malformed
                // URL; transfer failures arrive through DownloadFileCompleted.
                wc.DownloadFileAsync ( new Uri ( DownloadUrl ), DestinationFilePath );
            }
            catch ( Exception ex )
            {
                if ( System.IO.File.Exists ( DestinationFilePath ) )
                    System.IO.File.Delete ( DestinationFilePath );

                Utils.LogEvent ( "DormeRo Config Tool", "Failed to download the " + DownloadDescription + ".\r\nDetails:\r\n" + ex.ToString ( ), 2 );

                if ( !SubMain.silent )
                    MessageBox.Show ( this, "Unable to download the " + DownloadDescription + ".\r\nCheck the application log for more information.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );

                // The flag is set before Close because a programmatic Close also reports
                // CloseReason.UserClosing, and FormClosing would otherwise cancel it.
                shouldClose = true;
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The bar starts as a marquee and becomes a 0 to 100 percentage bar at the first
            // progress report.
            pbDownload.Style = ProgressBarStyle.Continuous;
            pbDownload.Value = e.ProgressPercentage;
        }

        void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Set first so the Close at the end passes FormClosing in every branch.
            shouldClose = true;
            if ( e.Cancelled )
            {
                if ( System.IO.File.Exists ( DestinationFilePath ) )
                    System.IO.File.Delete ( DestinationFilePath );

                this.DialogResult = DialogResult.Cancel;
            }
            else if ( e.Error != null )
            {
                if ( System.IO.File.Exists ( DestinationFilePath ) )
                    System.IO.File.Delete ( DestinationFilePath );

                Utils.LogEvent ( "DormeRo Config Tool", "Failed to download the " + DownloadDescription + ".\r\nDetails:\r\n" + e.Error.ToString ( ), 2 );

                if ( !SubMain.silent )
                    MessageBox.Show ( this, "Unable to download the " + DownloadDescription + ".\r\nCheck the application log for more information.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );

                shouldClose = true;
                this.DialogResult = DialogResult.Abort;
            }
            else
            {
                WebClient webC = sender as WebClient;
                // GetValues returns null when the header is absent, hence the empty array. The
                // header can list several checksums, e.g. entries prefixed crc32c= and md5=; only
                // the md5= entry is used, with its base64 value decoded and turned into hex.
                string [] hashes = webC.ResponseHeaders.GetValues ( "x-goog-hash" ) ?? new string [ 0 ];
                string remoteHash = null;

                foreach ( string h in hashes )
                {
                    if ( h.StartsWith ( "md5=", StringComparison.InvariantCultureIgnoreCase ) )
                    {
                        remoteHash = ByteArrayToString ( Convert.FromBase64String ( h.Substring ( 4 ) ) );
                        break;
                    }
                }

                // Without an md5 entry the file is accepted unchecked. The comparison ignores case
                // because the remote hex is uppercase.
                if ( !String.IsNullOrEmpty ( remoteHash ) )
                {
                    string localHash = EZCrypto.Crypto.MD5_Hash ( new System.IO.FileInfo ( DestinationFilePath ) );
                    if ( String.Compare ( remoteHash, localHash, true ) != 0 )
                    {
                        if ( System.IO.File.Exists ( DestinationFilePath ) )
                            System.IO.File.Delete ( DestinationFilePath );

                        this.DialogResult = DialogResult.Abort;

                        if (!SubMain.silent)
                            MessageBox.Show(this, "Unable to download the " + DownloadDescription + ".\r\nThe downloaded file appears to be corrupt.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        this.DialogResult = DialogResult.OK;
                }
                else
                    this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte, e.g. bytes 0x0A and 0xFF give "0AFF".
        /// </summary>
        string ByteArrayToString ( byte[] arrInput )
        {
            int i;
            StringBuilder sOutput = new StringBuilder ( arrInput.Length * 2 );
            for ( i = 0; i < arrInput.Length; i++ )
            {
                sOutput.Append ( arrInput[ i ].ToString ( "X2" ) );
            }

            return sOutput.ToString ( );
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // After this, the completion handler runs with Cancelled set, deletes the partial file
            // and closes the form.
            wc.CancelAsync ( );
        }

        private void FormDownloadFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The client was created in Load and is disposed once the form has closed.
            wc.Dispose ( );
            wc = null;
        }

        private void FormDownloadFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks user-initiated closes while the download runs; every other close reason
            // passes.
            if ( e.CloseReason == CloseReason.UserClosing && !shouldClose )
                e.Cancel = true;
        }

        /// <summary>
        /// Other selects no preset and is the type used by the three-argument constructor.
        /// </summary>
        public enum FileDownloadType
        {
            HelpDesk,
            TOCRInstaller,
            ChipDNAInstaller,
            Other
        }
    }
}
