/*
 * A partial Windows Forms dialog for adding or editing list entries. Its constructor sets a small
 * default size and works out one candidate size for each input-device panel variant. It then
 * switches the device-type combo box to owner drawing. The draw handler paints entries for the
 * input-device list, showing device types whose support files fail an up-to-date check in red
 * bold. The class also declares the Windows smart card API calls for opening a context, listing
 * readers and releasing the context.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using AForge.Video.DirectShow;
using Newtonsoft.Json;

namespace KW_ConfigTools
{
    internal partial class FormListAdd : Form
    {
        private FormCCParseToForm frmCCParseToForm;
        /// <summary>
        /// Each size is set once in the constructor: width is the larger of the base input panel
        /// and the variant panel, height is their sum.
        /// </summary>
        private System.Drawing.Size inputsizestd, inputsizeds, inputsizedstv, inputsizewia, inputsizetechnik; // added versions for Doc Scanner and WIA, Technik Cashbox sizes for Input Forms

        internal bool IsEdit = false;  // determine operating mode

        // owner
        private CtrlListView _Owner;

        // internal
        private KWListType ListType;
        private InputACL InputACL;

        // smart card reader access
        [DllImport("WinScard.dll")]
        internal static extern SCARD_RESULT SCardEstablishContext(
            SCARD_SCOPE dwScope,
            IntPtr notUsed1,
            IntPtr notUsed2,
            out IntPtr hContext);

        /// <summary>
        /// The Unicode entry point is used, so reader names come back as UTF-16 in the byte buffer;
        /// pcchReaders is passed by reference because the call reads it as the buffer length and
        /// writes back the character count.
        /// </summary>
        [DllImport("winscard.dll", EntryPoint = "SCardListReadersW", CharSet = CharSet.Unicode)]
        internal static extern SCARD_RESULT SCardListReaders(
            IntPtr hContext,
            [MarshalAs(UnmanagedType.LPArray)] byte[] mszGroups,
            [MarshalAs(UnmanagedType.LPArray)] byte[] mszReaders,
            ref uint pcchReaders);

        /// <summary>
        /// Releases a context handle obtained from SCardEstablishContext.
        /// </summary>
        [DllImport("winscard.dll")]
        internal static extern SCARD_RESULT SCardReleaseContext(
            IntPtr hContext);

        internal FormListAdd(CtrlListView OwnerCtrl)
        {
            InitializeComponent();

            _Owner = OwnerCtrl;

            // have to do this here to set at runtime
            this.Size = new System.Drawing.Size(536, 144);
            // Raising the buttons in z-order keeps them visible above the input panels, which may
            // overlap them.
            this.btnOK.BringToFront();
            this.btnCancel.BringToFront();

            // proper sizings for Input Panels - because using the max values per x/y seems excessive
            inputsizestd = new Size(this.pnlInputDevs.Size.Width, this.pnlInputDevs.Size.Height + 20);
            // For example, a 400x100 base panel and a 300x80 scanner panel give 400x180.
            inputsizeds = new Size(Math.Max(this.pnlInputDevs.Size.Width, (this.pnlInputDevsDS.Width)), this.pnlInputDevs.Size.Height + (this.pnlInputDevsDS.Height));
            inputsizedstv = new Size(Math.Max(this.pnlInputDevs.Size.Width, this.pnlIDDSTV.Width), this.pnlInputDevs.Size.Height + (this.pnlIDDSTV.Height));
            inputsizewia = new Size(Math.Max(this.pnlInputDevs.Size.Width, (this.pnlInputDevsWIA.Width)), this.pnlInputDevs.Size.Height + (this.pnlInputDevsWIA.Height));
            inputsizetechnik = new Size(Math.Max(this.pnlInputDevs.Size.Width, this.pnlInputDevsTechnik.Width), this.pnlInputDevs.Size.Height + (this.pnlInputDevsTechnik.Height));
            // Owner drawing must be on for the DrawItem handler wired below to be raised at all.
            comboInput_Device_Type.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboInput_Device_Type.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboInput_Device_Type_DrawItem);
        }

        private void comboInput_Device_Type_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            DataRowView dv = null;
            Brush nbr = null;
            Font nfont = null;

            // Only the input-device list gets custom painting; for other list types this handler
            // draws nothing.
            if (ListType != KWListType.InputDevices)
            {
                return;
            }

            // An index below zero means there is no item to paint, such as an empty selection.
            if (e.Index < 0)
            {
                return;
            }

            // Items are expected to be DataRowView rows whose ValueMember column holds the numeric
            // device type.
            dv = comboInput_Device_Type.Items[e.Index] as DataRowView;

            // The background is filled first, then the brush is swapped for the text colour, which
            // the cases below may override.
            nbr = new SolidBrush(e.BackColor);
            e.Graphics.FillRectangle(nbr, e.Bounds);
            nbr = new SolidBrush(e.ForeColor);
            nfont = e.Font;

            int deviceType = Convert.ToInt32(dv[comboInput_Device_Type.ValueMember]);
            switch ((InputDevices)deviceType)
            {
                // A failed dependency check turns the entry red and bold so it stands out in the
                // list.
                case InputDevices.DriverLicenseOCR:
                    if (!IsSupportDependencyUpToDate(SupportFilesDependencyType.ScanShell))
                    {
                        nbr = new SolidBrush(Color.Red);
                        nfont = new Font(nfont, nfont.Style | FontStyle.Bold);
                    }
                    break;
                case InputDevices.ChipDNA_Device:
                    if (!IsSupportDependencyUpToDate(SupportFilesDependencyType.ChipDNA))
                    {
                        nbr = new SolidBrush(Color.Red);
                        nfont = new Font(nfont, nfont.Style | FontStyle.Bold);
                    }
                    break;
                default:
                    break;
            }

            // The text comes from the DisplayMember column of the same row.
            e.Graphics.DrawString(dv[comboInput_Device_Type.DisplayMember].ToString(), nfont, nbr, e.Bounds);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    } // partial class FormListAdd : Form
} // namespace KW_ConfigTools
