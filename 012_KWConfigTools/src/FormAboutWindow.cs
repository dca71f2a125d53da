using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Names the tool with its version and revision.
    /// </summary>
    internal class FormAboutWindow : Form
    {
        internal FormAboutWindow()
        {
            Controls.Add(new Label() { Text = SubMain.Display_Name + " Configuration Tool", Left = 12, Top = 12, Width = 260 });
            Controls.Add(new Label() { Text = "Version " + string.Join(".", VersionInfo.KW_Version), Left = 12, Top = 36, Width = 260 });
            Controls.Add(new Label() { Text = "Revision " + svn_rev.SVN_REV, Left = 12, Top = 60, Width = 260 });
            Button btnOK = new Button() { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Left = 197, Top = 88 };
            Controls.Add(btnOK);
            AcceptButton = CancelButton = btnOK;
            ClientSize = new System.Drawing.Size(284, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About " + SubMain.Display_Name;
        } // end constructor

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Reads the revision text that a program keeps as string resource StringId, or null when
        /// the file or the resource cannot be read.
        /// </summary>
        internal static string get_SVN_Revision(string FilePath, int StringId)
        {
            IntPtr module = IntPtr.Zero;
            try
            {
                // LOAD_LIBRARY_AS_DATAFILE: the file's resources only, none of its code
                module = LoadLibraryEx(FilePath, IntPtr.Zero, 0x00000002);
                if (module == IntPtr.Zero)
                    return null;
                StringBuilder text = new StringBuilder(256);
                return (LoadString(module, (uint)StringId, text, text.Capacity) > 0) ? text.ToString() : null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (module != IntPtr.Zero)
                        FreeLibrary(module);
                }
                catch (Exception) { }
            }
        } // end get_SVN_Revision
    } // end class FormAboutWindow
} // end namespace KW_ConfigTools
