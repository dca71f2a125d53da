/*
 * Turns the display of the screen holding this borderless form upside down while it is shown, and
 * puts the original orientation back when the form is clicked. Load reads the screen's current
 * mode through User32, maps its orientation to the opposite one and applies it, then flips the
 * embedded background image 180 degrees to match. Load stores the screen name, the original
 * orientation and a success flag in fields, and Click reads them to restore that screen. If any
 * step of the flip fails, the exception is swallowed and the display and image are left as they
 * were.
 */
using System;
using System.Reflection;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CS_Utility_Lib.Win32;

namespace KW_ConfigTools
{
	/// <summary>
	/// Summary description for FormEE.
	/// </summary>
	internal class FormEE : System.Windows.Forms.Form
	{
		#region Variable Declarations

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Orientation captured in Load before the flip; Click writes this value back to restore
		/// the screen.
		/// </summary>
		private CS_Utility_Lib.Win32.ScreenRotation curr_rotation;
		/// <summary>
		/// Set only after ChangeDisplaySettingsEx reports success, so Click never tries to restore
		/// a flip that did not happen.
		/// </summary>
		private bool RotateSuccessful;
		/// <summary>
		/// Device name captured in Load so that Click restores the same monitor the flip was
		/// applied to.
		/// </summary>
		private string screenname;
		#endregion

		#region Form Constructor
		internal FormEE()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// get embedded image file
			string res = "KW_ConfigTools.resources.splash_screens.KWMetal.png";
			this.BackgroundImage = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(res));
		}
		#endregion

		#region Disposition
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FormEE
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEE";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.FormEE_Load);
			this.Click += new System.EventHandler(this.FormEE_Click);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		#region Events
		private void FormEE_Click(object sender, System.EventArgs e)
		{
			if (RotateSuccessful)
			{
				// reset display
				try
				{
					// get current mode
					User32.DEVMODE LcdMode = User32.CreateDevmode();
					// Re-reads the live mode so that only the orientation changes on restore and
					// every other field keeps its current value.
					User32.EnumDisplaySettings(this.screenname, User32.ENUM_CURRENT_SETTINGS, ref LcdMode);

					LcdMode.dmDisplayOrientation = (int)curr_rotation;
					// The return value is not checked and exceptions are swallowed, so the form
					// closes whether or not the restore worked.
					User32.ChangeDisplaySettingsEx(this.screenname, ref LcdMode, IntPtr.Zero, 0, IntPtr.Zero);
				}
				catch (Exception) {} 
			}

			// close
			this.Close();
		}
		private void FormEE_Load(object sender, System.EventArgs e)
		{
			// get name
			this.Text = SubMain.Display_Name;

			try 
			{
				// get current mode
				User32.DEVMODE LcdMode = User32.CreateDevmode();
				this.screenname = Screen.FromControl(this).DeviceName;
				User32.EnumDisplaySettings(screenname, User32.ENUM_CURRENT_SETTINGS , ref LcdMode);

				// get current setting
				curr_rotation = (ScreenRotation)LcdMode.dmDisplayOrientation;

				// Each orientation maps to its opposite, e.g. 90 becomes 270 and 180 becomes 0; an
				// unrecognised value is left unchanged.
				switch (curr_rotation)
				{
					case ScreenRotation.Degree_Clockwise_0:
						LcdMode.dmDisplayOrientation = (int) ScreenRotation.Degree_Clockwise_180;
						break;
					case ScreenRotation.Degree_Clockwise_90:
						LcdMode.dmDisplayOrientation = (int) ScreenRotation.Degree_Clockwise_270;
						break;
					case ScreenRotation.Degree_Clockwise_180:
						LcdMode.dmDisplayOrientation  = (int) ScreenRotation.Degree_Clockwise_0;
						break;
					case ScreenRotation.Degree_Clockwise_270:
						LcdMode.dmDisplayOrientation = (int) ScreenRotation.Degree_Clockwise_90;
						break;
				}

				// set new mode
				if (User32.ChangeDisplaySettingsEx(this.screenname, ref LcdMode, IntPtr.Zero, 0, IntPtr.Zero) != User32.DISP_CHANGE_SUCCESSFUL)
				{
					// Jumps to the empty catch, leaving RotateSuccessful false and the background
					// image unrotated.
					throw(new Exception());
				}
				RotateSuccessful = true;

				// Flipped only after the display change succeeds, so the picture and the screen
				// stay turned the same way.
				this.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
			}
			catch (Exception) {} 
		}
		#endregion 	
	}
}
