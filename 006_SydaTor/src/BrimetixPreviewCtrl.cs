using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SydaTor {
    [Guid("2B0600BF-0ABF-4670-B109-0B732DE1EC42")]
    [ProgId("SydaTor.SydaTor")]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(AxBrimetixPreviewCtrlEvents))]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BrimetixPreviewCtrl : System.Windows.Forms.UserControl, AxBrimetixPreviewCtrl, IPersistPropertyBag, IPersist, IObjectSafety {
        private const string kDefaultWindowName = "DormeRo_Video_Preview";
        private string m_szWindowName;
        private int m_dwEnabledSafetyOptions;
        private IContainer components = null;

        [DllImport("user32.dll")]
        static extern int SetWindowText(IntPtr hWnd, string text);

        public string WindowName {
            get { return m_szWindowName; }
            set {
                m_szWindowName = value;
                SetWindowText(this.Handle, FormattedWindowName);
            }
        }

        private string FormattedWindowName {
            get { return string.Format("{0}{1}", kDefaultWindowName, m_szWindowName); }
        }

        public BrimetixPreviewCtrl() {
            m_szWindowName = string.Empty;
            InitializeComponent();
            // To set the window name to kDefaultWindowName
            SetWindowText(this.Handle, FormattedWindowName);
        }

        #region IObjectSafety Members

        public enum ObjectSafetyOptions : int {
            INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001, // Caller of interface may be untrusted
            INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002, // Data passed into interface may be untrusted
            INTERFACE_USES_DISPEX = 0x00000004, // Object knows to use IDispatchEx
            INTERFACE_USES_SECURITY_MANAGER = 0x00000008, // Object knows to use IInternetHostSecurityManager
        };

        public int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions) {
            ObjectSafetyOptions objectSafetyOption = ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_CALLER
                | ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_DATA;
            pdwSupportedOptions = (int)objectSafetyOption;
            pdwEnabledOptions = m_dwEnabledSafetyOptions;
            return 0; // S_OK
        }

        // Only the options the host asks for are enabled; one that is not supported is refused.
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions) {
            if ((dwOptionSetMask & ~(int)(ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_CALLER | ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_DATA)) != 0)
                return unchecked((int)0x80004005); // E_FAIL
            m_dwEnabledSafetyOptions = (m_dwEnabledSafetyOptions & ~dwOptionSetMask) | (dwEnabledOptions & dwOptionSetMask);
            return 0; // S_OK
        }

        #endregion

        #region IPersist Members

        public int GetClassID(out Guid pClassID) {
            pClassID = this.GetType().GUID;
            System.Diagnostics.Debugger.Break();
            return 0; // S_OK
        }

        #endregion

        #region IPersistPropertyBag members

        public int InitNew() {
            System.Diagnostics.Debugger.Break();
            return 0; // S_OK
        }

        public int Load(IPropertyBag pIPropertyBag, Object pErrorLog) {
            object oActiveVideoParameter = null;
            pIPropertyBag.Read("WindowName", out oActiveVideoParameter, (IErrorLog)pErrorLog);
            if (oActiveVideoParameter != null) this.WindowName = oActiveVideoParameter.ToString();
            return 0; // S_OK
        }

        public int Save(IPropertyBag pPropBag, bool fClearDirty, bool fSaveAllProperties) {
            return 0; // S_OK
        }

        #endregion

        public void SetAWindowName(string szWindowName) {
            WindowName = szWindowName;
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // BrimetixPreviewCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Name = "BrimetixPreviewCtrl";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
