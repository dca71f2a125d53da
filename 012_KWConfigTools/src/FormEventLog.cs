/*
 * Lists the Application event log entries whose source matches a fixed set of names, newest first,
 * and opens a detail view for the selected entry. Load opens the log and sizes the progress bar.
 * The first Paint then fills the list, which is slow, and afterwards shows the links, makes the
 * border sizable and hooks Resize. Each list item's Tag holds that entry's index in
 * Event_Log.Entries, and FormViewLog reads the entry back through KWEvents and CurrentEvent.
 * prev_event and next_event move the selection through the reversed list and offer to wrap around
 * when they reach an end.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CS_Utility_Lib;

namespace KW_ConfigTools
{
	/// <summary>
	/// Summary description for FormEventLog.
	/// </summary>
	internal class FormEventLog : System.Windows.Forms.Form
	{
		#region Variable Declarations

		private System.Windows.Forms.ColumnHeader colTime;
		private System.Windows.Forms.ColumnHeader colSource;
		private System.Windows.Forms.ColumnHeader colMess;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.ListView listLogs;
		private System.Windows.Forms.LinkLabel linkClose;
		private System.Windows.Forms.LinkLabel linkView;

		/// <summary>
		/// Opened in Load and shared with the detail view through KWEvents; list item Tags index
		/// into its Entries collection.
		/// </summary>
		private System.Diagnostics.EventLog Event_Log;
		private System.Windows.Forms.ContextMenu contextHelp;
		private System.Windows.Forms.MenuItem contextHelp_Help;
		/// <summary>
		/// True from Load until the first Paint, which makes list population run exactly once,
		/// after the window is first drawn.
		/// </summary>
		private bool loading;
		/// <summary>
		/// Set once a detail view has been opened; prev_event and next_event show the wrap-around
		/// prompt only when it is non-null and use it as the prompt's owner.
		/// </summary>
		private FormViewLog frmView_Log;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Form Constructor
		internal FormEventLog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Form Properties
		internal EventLog KWEvents
		{
			get
			{
				return Event_Log;
			}
		}
		internal int CurrentEvent
		{
			get
			{
				// The Tag is the raw index into Event_Log.Entries set in Populate_Events; this
				// throws if nothing is selected.
				return int.Parse(listLogs.SelectedItems[0].Tag.ToString());
			}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEventLog));
			this.listLogs = new System.Windows.Forms.ListView();
			this.colTime = new System.Windows.Forms.ColumnHeader();
			this.colSource = new System.Windows.Forms.ColumnHeader();
			this.colMess = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.linkClose = new System.Windows.Forms.LinkLabel();
			this.linkView = new System.Windows.Forms.LinkLabel();
			this.contextHelp = new System.Windows.Forms.ContextMenu();
			this.contextHelp_Help = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// listLogs
			// 
			this.listLogs.AutoArrange = false;
			this.listLogs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.colTime,
																					   this.colSource,
																					   this.colMess});
			this.listLogs.FullRowSelect = true;
			this.listLogs.HideSelection = false;
			this.listLogs.Location = new System.Drawing.Point(8, 8);
			this.listLogs.MultiSelect = false;
			this.listLogs.Name = "listLogs";
			this.listLogs.Size = new System.Drawing.Size(658, 240);
			this.listLogs.SmallImageList = this.imageList1;
			this.listLogs.TabIndex = 1;
			this.listLogs.UseCompatibleStateImageBehavior = false;
			this.listLogs.View = System.Windows.Forms.View.Details;
			this.listLogs.DoubleClick += new System.EventHandler(this.listLogs_DoubleClick);
			// 
			// colTime
			// 
			this.colTime.Text = "Time";
			this.colTime.Width = 144;
			// 
			// colSource
			// 
			this.colSource.Text = "Source";
			this.colSource.Width = 120;
			// 
			// colMess
			// 
			this.colMess.Text = "Message";
			this.colMess.Width = 374;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 248);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(430, 23);
			this.progressBar1.TabIndex = 2;
			// 
			// linkClose
			// 
			this.linkClose.AutoSize = true;
			this.linkClose.Location = new System.Drawing.Point(566, 252);
			this.linkClose.Name = "linkClose";
			this.linkClose.Size = new System.Drawing.Size(94, 13);
			this.linkClose.TabIndex = 3;
			this.linkClose.TabStop = true;
			this.linkClose.Text = "Close this Window";
			this.linkClose.Visible = false;
			this.linkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClose_LinkClicked);
			// 
			// linkView
			// 
			this.linkView.AutoSize = true;
			this.linkView.Location = new System.Drawing.Point(454, 252);
			this.linkView.Name = "linkView";
			this.linkView.Size = new System.Drawing.Size(102, 13);
			this.linkView.TabIndex = 4;
			this.linkView.TabStop = true;
			this.linkView.Text = "View Selected Entry";
			this.linkView.Visible = false;
			this.linkView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkView_LinkClicked);
			// 
			// contextHelp
			// 
			this.contextHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.contextHelp_Help});
			// 
			// contextHelp_Help
			// 
			this.contextHelp_Help.Index = 0;
			this.contextHelp_Help.Text = "Help...";
			this.contextHelp_Help.Click += new System.EventHandler(this.contextHelp_Help_Click);
			// 
			// FormEventLog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.linkClose;
			this.ClientSize = new System.Drawing.Size(674, 274);
			this.ContextMenu = this.contextHelp;
			this.Controls.Add(this.linkView);
			this.Controls.Add(this.linkClose);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.listLogs);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEventLog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Event Log Entries";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormEventLog_Paint);
			this.Load += new System.EventHandler(this.FormEventLog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion

		#region Form Events
		private void FormEventLog_Load(object sender, System.EventArgs e)
		{
			try
			{
				// set title
				this.Text = SubMain.Display_Name + " Event Log Entries";

				// don't allow form draw until loaded
				this.loading = true;

				// open
				this.Event_Log = new EventLog("Application");
				// progress bar max (quick)
				progressBar1.Minimum = 0;
				// Matches the ProgressBar default Step of 10, which Populate_Events applies once
				// per ten entries: a log of 500 entries gives 50 steps of 10, reaching 500.
				progressBar1.Maximum = Event_Log.Entries.Count;
			}
			catch (Exception) 
			{
				MessageBox.Show("Could not read the Application Event Log", "Event Log Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On failure the form closes from inside Load, so population never runs.
				this.Close();
			}
			// Removes the designer's Help... item, leaving the form's context menu with no
			// entries; this runs whether or not the log opened.
			this.contextHelp.MenuItems.Clear();
		}
		private void Populate_Events()
		{
			// populate (takes awhile)
			try 
			{
				int prog_i = 0;
				// Every entry is examined, but only entries whose lowercased source equals one of
				// the listed names, or whose first space-separated word matches, are added.
				for (int i = 0; i < Event_Log.Entries.Count; i++)
				{
					// look for DormeRo log entries
					if (Event_Log.Entries[i].Source.ToLower() == "dormeroftp" || Event_Log.Entries[i].Source.ToLower() == "dormeroservice" || Event_Log.Entries[i].Source.ToLower() == "kwsservice" || Event_Log.Entries[i].Source.Split(' ')[0].ToLower() == "DormeRo".ToLower() || Event_Log.Entries[i].Source.ToLower() == "sec_user")
					{
						// build item
                        System.Windows.Forms.ListViewItem current_event = null;
                        current_event = new System.Windows.Forms.ListViewItem();
						// Records the log index so CurrentEvent can find the full entry even
						// though the list order is reversed.
						current_event.Tag = i;
						current_event.Text = Event_Log.Entries[i].TimeGenerated.ToString();
						current_event.SubItems.Add(Event_Log.Entries[i].Source);
						current_event.SubItems.Add(Event_Log.Entries[i].Message);

						// clean description
						if (current_event.SubItems[2].Text.IndexOf("\n") > -1) 
						{
							// Keeps only the first line plus "...", then strips the leftover \r
							// from CRLF text: "Started\r\nDetails" becomes "Started\r..." and then
							// "Started...".
							current_event.SubItems[2].Text = current_event.SubItems[2].Text.Split('\n')[0] + "...";
							current_event.SubItems[2].Text = current_event.SubItems[2].Text.Replace("\r",""); // remove \r
						}

						// set icon
						if (Event_Log.Entries[i].EntryType == EventLogEntryType.Information) 
						{
							// Image list slots 0, 1 and 2 stand for Information, Warning and
							// Error; any other entry type gets no image index assigned.
							current_event.ImageIndex = 0;
						}
						if (Event_Log.Entries[i].EntryType == EventLogEntryType.Warning) 
						{
							current_event.ImageIndex = 1;
						}
						if (Event_Log.Entries[i].EntryType == EventLogEntryType.Error) 
						{
							current_event.ImageIndex = 2;
						}
						
						// insert, backwards
						this.listLogs.Items.Insert(0, current_event);
					}

					// progress bar
					prog_i++;
					// Counts entries examined, matched or not, so the bar tracks position in the
					// whole log rather than the number of matches.
					if (prog_i == 10) 
					{
						prog_i = 0;
						progressBar1.PerformStep();
					}
				}
				// Items[0] is the newest matching entry because each match was inserted at the
				// top.
				if (this.listLogs.Items.Count > 0) 
				{
					// select first event
					this.listLogs.Items[0].Selected = true;
				}
			}
			catch (Exception) 
			{
				MessageBox.Show("Could not read the Application Event Log", "Event Log Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
		}
		private void FormEventLog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				// time to load events?
				if (this.loading)
				{
					// turn off painting for now (must directly call Form.Paint for updating due to stupid window structure)
					this.loading = false;

					// wait cursor
					this.Cursor = Cursors.WaitCursor;

					// get events
					this.Populate_Events();

					// hide progress bar
					this.progressBar1.Visible = false;

					// show close and view
					this.linkClose.Visible = true;
					this.linkView.Visible = true;

					// turn on resizable border and max, incase of large log
					this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
					// Hooked only after population and the border change, so the layout offsets
					// apply just to later user resizing.
					this.Resize += new EventHandler(FormEventLog_Resize); // 2nd since we keep resizing mid-paint

					// default cursor
					this.Cursor = Cursors.Default;
				}
			}
			catch (Exception) 
			{
				MessageBox.Show("Could not read the Application Event Log", "Event Log Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
		}
		private void FormEventLog_Resize(object sender, System.EventArgs e)
		{
			// list 22, 56 px smaller
			this.listLogs.Width = this.Width - 22;
			// Offsets come from the form's outer size: a 700×300 form gives a 678×244 list, with
			// both links 44 px above the bottom edge.
			this.listLogs.Height = this.Height - 56;

			// buttons
			this.linkClose.Left = this.Width - 114;
			this.linkClose.Top = this.Height - 44;
			this.linkView.Left = this.Width - 226;
			this.linkView.Top = this.Height - 44;
		}
		private void linkClose_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// The list is newest-first, so the previous (older) entry is at index+1; with MultiSelect
		/// off, selecting it deselects the current item. Throws if nothing is selected.
		/// </summary>
		internal void prev_event()
		{
			// select previous event (up), from view log
			if (this.listLogs.SelectedIndices[0]+1 >= 0 && this.listLogs.SelectedIndices[0]+1 < this.listLogs.Items.Count) 
			{
				// select previous event
				this.listLogs.Items[this.listLogs.SelectedIndices[0]+1].Selected = true;
			}
			// else end of list
			else if (!SubMain.silent && frmView_Log != null) 
			{
				// ask to wrap around to first or last
				DialogResult result = MessageBox.Show(this.frmView_Log, "You have reached the end of the Log.\r\nWould you like to start at the beginning?", String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes) 
				{
					this.listLogs.Items[0].Selected = true;
				}
			}
		}
		/// <summary>
		/// The next (newer) entry is at index−1; at the top of the list a Yes answer wraps the
		/// selection to the last, oldest item.
		/// </summary>
		internal void next_event()
		{
			// select next event (down), from view log
			if (this.listLogs.SelectedIndices[0]-1 >= 0 && this.listLogs.SelectedIndices[0]-1 < this.listLogs.Items.Count) 
			{
				// select next event
				this.listLogs.Items[this.listLogs.SelectedIndices[0]-1].Selected = true;
			}
			// else end of list
			else if (!SubMain.silent && frmView_Log != null) 
			{
				// ask to wrap around to first or last
				DialogResult result = MessageBox.Show(this.frmView_Log, "You have reached the end of the Log.\r\nWould you like to start at the beginning?", String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes) 
				{
					this.listLogs.Items[this.listLogs.Items.Count-1].Selected = true;
				}
			}
		}
		private void listLogs_DoubleClick(object sender, System.EventArgs e)
		{
			// valid selection?
			if (this.listLogs.Items.Count > 0 && this.listLogs.SelectedItems != null) 
			{
				// view details
				this.frmView_Log = new FormViewLog();
				// A new detail form is created each time and shown modally with this form as
				// owner; keeping it in frmView_Log lets prev_event and next_event parent their
				// prompts to it.
				this.frmView_Log.ShowDialog(this);
			}
		}
		private void linkView_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// valid selection?
			this.listLogs_DoubleClick(null, null);
		}
		private void contextHelp_Help_Click(object sender, System.EventArgs e)
		{
			// load help
			FormMain.HelpPageHelper.TryOpenHelpPage("ConfigToolsMenu.html#eventlog");
		}
		#endregion
	}
}
