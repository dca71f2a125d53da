/*
 * Shows a web page in a small preview window that the user resizes from the keyboard and closes by
 * double-clicking. The constructor stores the address, sets the size and optionally pins the
 * window to the bottom centre of the primary screen. Load installs an application-wide message
 * filter and then navigates, and Closing removes the filter. Key presses reach one handler whether
 * the form or the embedded browser has focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace KW_ConfigTools
{
    class FormVirtKBPrev : Form
    {
        #region Member Vars
        /// <summary>
        /// Held from construction until Load navigates the browser to it, which only happens if the
        /// user accepts the exit warning.
        /// </summary>
        private string URL;
        /// <summary>
        /// Created in the constructor but installed only between Load and Closing, so it intercepts
        /// mouse messages just while the preview is open.
        /// </summary>
        private MessageFilter msgFilter = null;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructors
        internal FormVirtKBPrev(string Url, int width, int height, bool closebox, bool docked)
        {
            InitializeComponent();
            this.msgFilter = new MessageFilter(this);

            this.URL = Url;
            this.Size = new Size(width, height);
            this.ControlBox = closebox;
            this.ShowIcon = false;

            // Docked mode pins the window to the bottom centre. For a 1920x1080 primary screen and
            // an 800x300 window, Y = 1080 - 300 = 780 and X = 1920 / 2 - 800 / 2 = 560.
            if (docked)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.Size = new Size(width, height);
                this.TopMost = true;
                Screen scrnScreen = Screen.PrimaryScreen;
                Point pLoc = this.Location;
                pLoc.Y = scrnScreen.Bounds.Bottom - this.Height;
                pLoc.X = ((scrnScreen.Bounds.Right - scrnScreen.Bounds.Left) / 2) - (this.Width / 2);
                // Manual start position is required, or the designer's CenterParent would override
                // the computed Location when the form is shown.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = pLoc;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVirtKBPrev));
            this.wbPreview = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // wbPreview
            // 
            this.wbPreview.AllowNavigation = false;
            this.wbPreview.AllowWebBrowserDrop = false;
            this.wbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPreview.IsWebBrowserContextMenuEnabled = false;
            this.wbPreview.Location = new System.Drawing.Point(0, 0);
            this.wbPreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPreview.Name = "wbPreview";
            this.wbPreview.ScriptErrorsSuppressed = true;
            this.wbPreview.ScrollBarsEnabled = false;
            this.wbPreview.Size = new System.Drawing.Size(296, 149);
            this.wbPreview.TabIndex = 0;
            this.wbPreview.WebBrowserShortcutsEnabled = false;
            this.wbPreview.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.wbPreview_PreviewKeyDown);
            // 
            // FormVirtKBPrev
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 149);
            this.Controls.Add(this.wbPreview);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVirtKBPrev";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preview - Dbl Click to Close";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormVirtKBPrev_Closing);
            this.Load += new System.EventHandler(this.FormVirtKBPrev_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormVirtKBPrev_KeyDown);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.WebBrowser wbPreview;

        #region Form Methods
        private void FormVirtKBPrev_Load(object sender, EventArgs e)
        {
            // Application.AddMessageFilter sees messages for every window on this thread, so the
            // filter's cases apply beyond this form while it is installed.
            Application.AddMessageFilter(msgFilter);

            // If there is no border or no close box, then the user might not know how to close this.
            if (((FormBorderStyle == FormBorderStyle.None) ||  (this.ControlBox == false)) &&
                DialogResult.Yes != MessageBox.Show(this.Owner, "In order to exit this preview, you will have to double-click inside the window.\r\n\r\nWould you like to continue?", "Exit Instructions",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
            {
                // Closing still fires here, so the filter added just above is removed again.
                this.Close();
                return;
            }

            wbPreview.Navigate(this.URL);
        }
        private void FormVirtKBPrev_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Paired with the AddMessageFilter in Load, so the filter does not outlive the form.
            Application.RemoveMessageFilter(msgFilter);
        }

        private void FormVirtKBPrev_KeyDown(object sender, KeyEventArgs e)
        {
            HandleKeyDown(e);
        }

        private void wbPreview_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys pressed while the browser has focus arrive as PreviewKeyDown. They are wrapped
            // into KeyEventArgs so both paths share one handler.
            HandleKeyDown(new KeyEventArgs(e.KeyData));
        }
        private void HandleKeyDown(KeyEventArgs e)
        {
            // Only deal with keys with no modifiers
            if (e.Modifiers != Keys.None) return;

            // Limits come from the screen containing the form. Height is capped at 80% of it, e.g.
            // 1080 gives 864, and width is capped at the full screen width.
            Screen scrnScreen = Screen.FromControl(this);
            int SIZE_INCR = 25;
            int POS_INCR = 25;
            int HEIGHT_STEP = 5;
            int WIDTH_STEP = 6;
            int heightMax = (int) Math.Round(Math.Abs(scrnScreen.Bounds.Bottom - scrnScreen.Bounds.Top) * 0.8), 
                widthMax = Math.Abs(scrnScreen.Bounds.Right - scrnScreen.Bounds.Left);

            int AdjVal;

            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;

                case Keys.Up:
                case Keys.W:
                    // Grows the height by at most 5 and moves the top up by the same amount, so
                    // the bottom edge stays put. At height 862 with a cap of 864, only 2 is added.
                    AdjVal = heightMax - this.Height;
                    if (AdjVal > HEIGHT_STEP)
                        AdjVal = HEIGHT_STEP;
                    this.Top = this.Top - AdjVal;
                    this.Height = this.Height + AdjVal;
                    break;
                case Keys.Down:
                case Keys.S:
                    // Shrinks by at most 5 but never below 25. At height 27, AdjVal is 2 and the
                    // height becomes 25.
                    AdjVal = this.Height - SIZE_INCR;
                    if (AdjVal > HEIGHT_STEP)
                        AdjVal = HEIGHT_STEP;
                    this.Top = this.Top + AdjVal;
                    this.Height = this.Height - AdjVal;
                    break;

                case Keys.Left:
                case Keys.A:
                    // Narrows by at most 6, down to 25, then re-centres horizontally. With a
                    // 1920-wide screen, width 800 becomes 794 and Left becomes (1920 - 794) / 2 =
                    // 563.
                    AdjVal = this.Width - POS_INCR;
                    if (AdjVal > WIDTH_STEP)
                        AdjVal = WIDTH_STEP;
                    this.Width = this.Width - AdjVal;
                    this.Left = (widthMax - this.Width) / 2;
                    break;
                case Keys.Right:
                case Keys.D:
                    // Widens by at most 6 up to the screen width, then re-centres the same way.
                    AdjVal = widthMax - this.Width;
                    if (AdjVal > WIDTH_STEP)
                        AdjVal = WIDTH_STEP;
                    this.Width = this.Width + AdjVal;
                    this.Left = (widthMax - this.Width) / 2;
                    break;
            }
        }
        #endregion

        private class MessageFilter : IMessageFilter
        {
            private FormVirtKBPrev _owner;

            #region Constructor
            internal MessageFilter(FormVirtKBPrev Owner)
            {
                this._owner = Owner;
            }
            #endregion

            #region IMessageFilter Members
            /// <summary>
            /// Returning true consumes the message so it is never dispatched. Returning false lets
            /// normal processing continue.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                switch (m.Msg)
                {
                    case 0x0204:    // Suppress right-clicking in the dialog
                        return true;
                    case 0x0206:    // Suppress right double-click
                        return true;
                    case 0x0203:    // Close on left-double-click
                        _owner.Close();
                        return true;
                    default:        // Allow everything else
                        return false;
                }
            }
            #endregion
        }
    }
}
