using System;
using System.ServiceProcess;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace System.ServiceProcess
{
	public partial class FormServiceControl : System.Windows.Forms.Form
	{
		#region Constants for the ServiceController's WaitForStatus
		/// <summary>
		/// WaitForStatus blocks the UI thread for up to this long. If the status is not reached in
		/// time, it throws System.ServiceProcess.TimeoutException. The 30-second wait is used for
		/// the final Running or Stopped state.
		/// </summary>
		private TimeSpan LONGWAIT = new TimeSpan(0,0,30);
		/// <summary>
		/// The 5-second wait is used only to let a pending transition settle before Start, Stop or
		/// Continue is issued.
		/// </summary>
		private TimeSpan SHORTWAIT = new TimeSpan(0,0,5);
		#endregion
		#region Private Properties
		private ServiceControllerEx svcControl = null;
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets a boolean indicating whether the watcher service is running now or not.  
		/// Returns false if the service is disabled.
		/// </summary>
		public bool IsRunning
		{
			get
			{
				// Before the service is loaded, this reports false. A Disabled service also
				// reports false, even if it is still running.
				if (svcControl == null)
					return false;
				else if ((svcControl.StartType != ServiceStartType.Disabled) && (svcControl.Status == ServiceControllerStatus.Running))
					return true;
				else
					return false;
			}
		}
		#endregion
		#region Private Controls
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblStatusLbl;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblStartupType;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.ComboBox comboStartupType;
		private System.Windows.Forms.Timer tmrRefresh;
		#endregion

		private System.ComponentModel.IContainer components;

		public FormServiceControl(string ServiceName) : 
			this(ServiceName, null)
		{
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblStatusLbl = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblStartupType = new System.Windows.Forms.Label();
			this.comboStartupType = new System.Windows.Forms.ComboBox();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnClose.Location = new System.Drawing.Point(64, 84);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 23);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblStatusLbl
			// 
			this.lblStatusLbl.AutoSize = true;
			this.lblStatusLbl.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblStatusLbl.Location = new System.Drawing.Point(8, 8);
			this.lblStatusLbl.Name = "lblStatusLbl";
			this.lblStatusLbl.Size = new System.Drawing.Size(95, 18);
			this.lblStatusLbl.TabIndex = 0;
			this.lblStatusLbl.Text = "Service Status:";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.Location = new System.Drawing.Point(104, 8);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(67, 17);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "<STATUS>";
			// 
			// lblStartupType
			// 
			this.lblStartupType.AutoSize = true;
			this.lblStartupType.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblStartupType.Location = new System.Drawing.Point(18, 32);
			this.lblStartupType.Name = "lblStartupType";
			this.lblStartupType.Size = new System.Drawing.Size(85, 18);
			this.lblStartupType.TabIndex = 2;
			this.lblStartupType.Text = "Startup Type:";
			// 
			// comboStartupType
			// 
			this.comboStartupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStartupType.Items.AddRange(new object[] {
				"Automatic",
				"Manual",
				"Disabled"});
			this.comboStartupType.Location = new System.Drawing.Point(104, 28);
			this.comboStartupType.Name = "comboStartupType";
			this.comboStartupType.Size = new System.Drawing.Size(112, 21);
			this.comboStartupType.TabIndex = 3;
			this.comboStartupType.SelectedIndexChanged += new System.EventHandler(this.comboStartupType_SelectedIndexChanged);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(128, 56);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(72, 23);
			this.btnStop.TabIndex = 5;
			this.btnStop.Text = "Stop";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(40, 56);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(72, 23);
			this.btnStart.TabIndex = 4;
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// tmrRefresh
			// 
			this.tmrRefresh.Interval = 2000;
			this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
			// 
			// FormServiceControl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(226, 114);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.comboStartupType);
			this.Controls.Add(this.lblStartupType);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblStatusLbl);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormServiceControl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Service Control";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormServiceControl_Closing);
			this.Load += new System.EventHandler(this.FormServiceControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private routines and Event handlers
		/// <summary>
		/// Refreshes the controller and shows its status and startup type. Any failure, including a
		/// service that cannot be found, leaves every control disabled and the status reading
		/// "Error".
		/// </summary>
		private void UpdateState()
		{
			bool BadState = false;

			try
			{
				BadState = ((svcControl == null)
					|| (svcControl.ServiceName == null)
					|| (svcControl.ServiceName.Length == 0));

				if (BadState)
				{
					throw new ServiceException("There was an error loading the service");
				}

				// Make sure the object is loaded and refresh the data
				svcControl.Refresh();

				switch(svcControl.Status)
				{
					case ServiceControllerStatus.ContinuePending:
						lblStatus.Text = "Continuing";
						break;
					case ServiceControllerStatus.Paused:
						lblStatus.Text = "Paused";
						break;
					case ServiceControllerStatus.PausePending:
						lblStatus.Text = "Pausing";
						break;
					case ServiceControllerStatus.Running:
						lblStatus.Text = "Running";
						break;
					case ServiceControllerStatus.StartPending:
						lblStatus.Text = "Starting";
						break;
					case ServiceControllerStatus.Stopped:
						lblStatus.Text = "Stopped";
						break;
					case ServiceControllerStatus.StopPending:
						lblStatus.Text = "Stopping";
						break;
					default:
						lblStatus.Text = "Error";
						break;
				}

				comboStartupType.Enabled = true;
				// Setting SelectedIndex raises SelectedIndexChanged only when the index actually
				// changes. That handler writes the type back to the service and calls UpdateState
				// again. On that second pass the index is unchanged, so the recursion stops. An
				// unrecognized start type falls to index 0 (Automatic).
				switch(svcControl.StartType)
				{
					case ServiceStartType.Automatic:
						comboStartupType.SelectedIndex = 0;
						break;
					case ServiceStartType.Manual:
						comboStartupType.SelectedIndex = 1;
						break;
					case ServiceStartType.Disabled:
						comboStartupType.SelectedIndex = 2;
						break;
					default:
						comboStartupType.SelectedIndex = 0;
						break;
				}

				// A Disabled service can be neither started nor stopped from here, so both buttons
				// are turned off.
				if (comboStartupType.SelectedIndex == 2)
				{
					btnStart.Enabled = false;
					btnStop.Enabled = false;
				}
				else
				{
					btnStart.Enabled = true;
					btnStop.Enabled = true;
				}
			}
			catch
			{
				// Ensure all the output says "ERROR"
				BadState = true;
			}
			finally
			{
				if (BadState)
				{
					btnStart.Enabled = false;
					btnStop.Enabled = false;
					comboStartupType.Enabled = false;
					lblStatus.Text = "Error";
				}
				// Allow the control to update without haulting operation
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Attempt to close the form
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Change startup type in the change control - again, this should happen quickly.
		/// </summary>
		private void comboStartupType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The indices must match the Items order in InitializeComponent: Automatic, Manual,
			// Disabled.
			switch(comboStartupType.SelectedIndex)
			{
				case 0:
					svcControl.StartType = ServiceStartType.Automatic;
					break;
				case 1:
					svcControl.StartType = ServiceStartType.Manual;
					break;
				case 2:
					svcControl.StartType = ServiceStartType.Disabled;
					break;
			}
			UpdateState();
		}

		/// <summary>
		/// Attempt to start the service.  If successful, it should be an almost instantaneous update to the status message.
		/// If it isn't successful, it will take approximately 30 seconds to update the status and re-enable the start button.
		/// I would expect that in that time frame, the service will be started or has failed to install.  There is a refresh 
		/// timer that will update the service status every 2 seconds.  Therefore, the GUI shouldn't hang.
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			// Refresh first, so the switch acts on the current status rather than on the one
			// cached at the last tick.
			svcControl.Refresh();
			try
			{
				switch(svcControl.Status)
				{
					case ServiceControllerStatus.ContinuePending:
						// We're in the process of continuing, so just block until it's done.
						svcControl.WaitForStatus(ServiceControllerStatus.Running, LONGWAIT);
						break;
					case ServiceControllerStatus.Paused:
						// We're paused, so continue the service and then wait for it.
						svcControl.Continue();
						svcControl.WaitForStatus(ServiceControllerStatus.Running, LONGWAIT);
						break;
					case ServiceControllerStatus.PausePending:
						// We're in the process of pausing, let it get to the pause state, then contine the service
						svcControl.WaitForStatus(ServiceControllerStatus.Paused, SHORTWAIT);
						svcControl.Continue();
						svcControl.WaitForStatus(ServiceControllerStatus.Running, LONGWAIT);
						break;
					case ServiceControllerStatus.Running:
						// We're already running, so don't do anything
						break;
					case ServiceControllerStatus.StartPending:
						// We're in the process of starting, so don't really do anything, just block until it's done.
						svcControl.WaitForStatus(ServiceControllerStatus.Running, LONGWAIT);
						break;
					case ServiceControllerStatus.Stopped:
						// We're stopped, so start the service and then block until it's done
						svcControl.Start();
						svcControl.WaitForStatus(ServiceControllerStatus.Running, LONGWAIT);
						break;
					case ServiceControllerStatus.StopPending:
						// We're in the process of stopping, so wait until its stopped, then restart it and wait until it's done
						svcControl.WaitForStatus(ServiceControllerStatus.Stopped, SHORTWAIT);
						svcControl.Start();
						svcControl.WaitForStatus(ServiceControllerStatus.Running, LONGWAIT);
						break;
				}
			}
			catch
			{
				// A service that refuses the command, or does not reach the state within the wait,
				// is shown by the status that UpdateState reads below.
			}
			UpdateState();
		}

		/// <summary>
		/// Attempt to stop the service.  If successful, it should be instantaenous to update the status of the service.
		/// If unsuccessful, it will attempt to retry, it will take approximately up to 30 seconds for the button to 
		/// be re-enabled.  It will come up with a successful stop when it truly is stopped.
		/// </summary>
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			svcControl.Refresh();
			try
			{
				switch(svcControl.Status)
				{
					case ServiceControllerStatus.ContinuePending:
						// We're in the middle of continuing, so we'll wait until it's done and then stop it
						svcControl.WaitForStatus(ServiceControllerStatus.Running, SHORTWAIT);
						svcControl.Stop();
						svcControl.WaitForStatus(ServiceControllerStatus.Stopped, LONGWAIT);
						break;
					case ServiceControllerStatus.Paused:
						// We're paused, so we'll stop it and block until its done
						svcControl.Stop();
						svcControl.WaitForStatus(ServiceControllerStatus.Stopped, LONGWAIT);
						break;
					case ServiceControllerStatus.PausePending:
						// We're in the process of pausing, so we'll wait until it's paused, then stop it and block until it's done
						svcControl.WaitForStatus(ServiceControllerStatus.Paused, SHORTWAIT);
						svcControl.Stop();
						svcControl.WaitForStatus(ServiceControllerStatus.Stopped, LONGWAIT);
						break;
					case ServiceControllerStatus.Running:
						// We're running, so we'll stop it and block until it's done
						svcControl.Stop();
						svcControl.WaitForStatus(ServiceControllerStatus.Stopped, LONGWAIT);
						break;
					case ServiceControllerStatus.StartPending:
						// We're in the process of starting, so we'll wait until it's done starting, then stop it and block until it's done
						svcControl.WaitForStatus(ServiceControllerStatus.Running, SHORTWAIT);
						svcControl.Stop();
						svcControl.WaitForStatus(ServiceControllerStatus.Stopped, LONGWAIT);
						break;
					case ServiceControllerStatus.StopPending:
						// We're in the process of stopping, so we'll wait until it's stopped and block
						svcControl.WaitForStatus(ServiceControllerStatus.Stopped, LONGWAIT);
						break;
					case ServiceControllerStatus.Stopped:
						// We're already stopeped, so don't do anything
						break;
				}
			}
			catch
			{
				// A service that refuses the command, or does not reach the state within the wait,
				// is shown by the status that UpdateState reads below.
			}
			UpdateState();
		}

		/// <summary>
		/// When the form is first loaded, update its state and start the timer
		/// </summary>
		private void FormServiceControl_Load(object sender, System.EventArgs e)
		{
			UpdateState();
			// Start the timer only after the first UpdateState, so the first tick never runs
			// against an unloaded form. Ticks then come every 2000 ms.
			tmrRefresh.Start();
		}

		/// <summary>
		/// Nothing special, just update state every 2000 ms (2 seconds).
		/// </summary>
		private void tmrRefresh_Tick(object sender, System.EventArgs e)
		{
			UpdateState();
		}

		/// <summary>
		/// Stop the timer when the form closes
		/// </summary>
		private void FormServiceControl_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Stopping the timer keeps Tick from touching controls while the form is closing.
			tmrRefresh.Stop();
		}
		#endregion
	}
}
