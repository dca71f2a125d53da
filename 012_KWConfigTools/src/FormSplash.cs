/*
 * Shows a fixed-size splash image while the application's settings load, then closes itself. On
 * load, the form posts a registered window message to its own handle, so initSettings runs from
 * the message loop once the form is up. A timer polls the shared init flag and closes the form
 * when initialisation is done and either 3000 ms have passed or the space key has stopped the
 * stopwatch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CS_Utility_Lib;
using System.Threading;

namespace KW_ConfigTools
{
	internal class FormSplash : Form
	{
		System.Windows.Forms.PictureBox splashimage;
		System.Windows.Forms.Timer tmr100;
		private IContainer components;
		private Stopwatch stopwatch;
		private int wndwmsg;
		/// <summary>
		/// 0 means not started, -1 means running and 1 means done. It is read and written through
		/// Interlocked.
		/// </summary>
		private long init;

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern int RegisterWindowMessage([In] String lpString);

		internal FormSplash()
		{
			init = 0;
			// RegisterWindowMessage returns the same id for the same string, so WndProc can
			// recognise the posted message.
			wndwmsg = RegisterWindowMessage("Init settings, Bitch!!");

			stopwatch = new Stopwatch();
			InitializeComponent();
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg != wndwmsg)
			{
				base.WndProc(ref m);
				return;
			}
			// Only the first matching message moves init from 0 to -1 and runs initSettings. Any
			// repeat is dropped.
			if (Interlocked.CompareExchange(ref init, -1, 0) != 0)
				return;
			initSettings();
			Interlocked.Exchange(ref init, 1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splashimage = new System.Windows.Forms.PictureBox();
			this.tmr100 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splashimage)).BeginInit();
			this.SuspendLayout();
			// 
			// splashimage
			// 
			this.splashimage.Location = new System.Drawing.Point(0, 0);
			this.splashimage.Name = "splashimage";
			this.splashimage.Size = new System.Drawing.Size(300, 200);
			this.splashimage.TabIndex = 0;
			this.splashimage.TabStop = false;
			// 
			// tmr100
			// 
			this.tmr100.Tick += new System.EventHandler(this.tmr100_Tick);
			// 
			// FormSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.Controls.Add(this.splashimage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(300, 200);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "FormSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormSplash_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormSplash_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.splashimage)).EndInit();
			this.ResumeLayout(false);
		}

		void FormSplash_Load(object sender, EventArgs e)
		{
			splashimage.Image = SubMain.SplashScreenImage;
			tmr100.Start();
			stopwatch.Start();
			CS_Utility_Lib.Win32.User32.PostMessage(this.Handle, wndwmsg, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Creates the main form and loads three settings groups. A server connection check follows
		/// only when the license type is 5. Any exception, including a failed check, is logged, and
		/// the splash still closes.
		/// </summary>
		void initSettings()
		{
			SubMain.Main_Form = new FormMain();
			SubMain.Settings.init();
			SubMain.Settings.Load_Settings(true, SubMain.reg_location, false, kw_tabs.config_prefs.ToString());
			SubMain.Settings.Load_Settings(true, SubMain.reg_location, false, kw_tabs.xml_save.ToString());
			SubMain.Settings.Load_Settings(true, SubMain.reg_location, false, kw_tabs.licensing.ToString());
			try
			{
				int license_type;
				DataRow row = SubMain.Settings["License", "Type"];
				license_type = (int)row[SubMain.Settings.current_value];
				if (license_type != 5)
					return;

				row = SubMain.Settings["License", "LicenseServerUrl"];
				string ls_url = row[SubMain.Settings.current_value] as string;
				row = SubMain.Settings["License", "LicenseServerPass"];
				string ls_password = row[SubMain.Settings.current_value] as string;
				try
				{
					// The stored password is Base64-decoded, passed through D and read as UTF-8.
					// Any failure leaves it empty.
					byte[] tempBA = Convert.FromBase64String(ls_password);
					BRIRONO.DormeRo.Licensing.LicenseServerLib.D(ref tempBA);
					ls_password = System.Text.Encoding.UTF8.GetString(tempBA);
				}
				catch (Exception)
				{
					ls_password = string.Empty;
				}
				row = SubMain.Settings["License", "Model"];
				DormeRo.Licensing.ProductModels Model = (DormeRo.Licensing.ProductModels)(int)row[SubMain.Settings.current_value];
				string error;
				SubMain.valid_lic = FormKWLicense.KWLSConnTest(ls_url, ls_password, Model, FormKWLicense.GetKWLSClientCertFromSettings(SubMain.Settings), out error);
				if (!SubMain.valid_lic)
					throw new Exception(error);
			}
			catch (Exception e)
			{
				SubMain.LogError("Failed to verify license server connection.\r\n\r\n" + e.Message);
			}
		}

		void FormSplash_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Stopping the stopwatch lets the next tick close the form without waiting out the
			// 3000 ms.
			if (e.KeyChar == Convert.ToChar(0x20))
				stopwatch.Stop();
			e.Handled = true;
		}

		void tmr100_Tick(object sender, EventArgs e)
		{
			// Nothing closes before initSettings finishes, however long it takes.
			if (Interlocked.Read(ref init) != 1)
				return;
			if (stopwatch.IsRunning && (stopwatch.ElapsedMilliseconds < 3000))
				return;
			tmr100.Stop();
			stopwatch.Stop();
			Close();
		}
	}
}
