using System;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;

namespace CyvaLix
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Needs Program's registry keys already open; Main opens them before it constructs this
        /// form.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            BindTreeView();

            // A missing LogFile value counts as 0, so the box starts unchecked; any value above
            // zero checks it.
            this.chkEnableDebug.Checked = (int)Program.MonitorKey.GetValue("LogFile", 0) > 0;
        }

        private void BindTreeView()
        {
            // Clearing first lets the tree be rebuilt without duplicate nodes.
            this.tvPrinterList.Nodes.Clear();

            TreeNode root = new TreeNode("Drivers");

            string[] Drivers = Program.DriversKey.GetSubKeyNames();
            Array.Sort(Drivers);

            foreach (string driver in Drivers)
            {
                TreeNode driverNode = new TreeNode(driver);
                // A driver counts as routed only when its Monitor value equals the monitor name
                // exactly, with case.
                driverNode.Checked = Program.DriversKey.OpenSubKey(driver).GetValue("Monitor", string.Empty).ToString() == Program.DormeRoMonitorName;

                string[] printers = GetPrintersForDriver(driver);
                foreach (string printer in printers)
                {
                    TreeNode printNode = new TreeNode(printer);
                    printNode.Checked = driverNode.Checked; // simply make the node visually match its parent. it will get evaulated in btnApply_Click

                    driverNode.Nodes.Add(printNode);
                }

                // add the parent to the root node
                root.Nodes.Add(driverNode);
            }

            this.tvPrinterList.Nodes.Add(root);

            this.tvPrinterList.ExpandAll();

            // Nodes were checked before being added to the tree, so AfterCheck never ran for them.
            // The root is set here instead, and it ends up checked when every driver is, including
            // when there are no drivers.
            this.UpdateTVRootChecked();
        }

        /// <summary>
        /// Returns an array of printers that use DriverName as their printer driver
        /// </summary>
        private string[] GetPrintersForDriver(string DriverName)
        {
            ArrayList retVal = new ArrayList();

            string[] printers = Program.PrintersKey.GetSubKeyNames();
            Array.Sort(printers);

            foreach (string printer in printers)
            {
                // Printers without a "Printer Driver" value are compared as an empty string.
                if (Program.PrintersKey.OpenSubKey(printer).GetValue("Printer Driver", string.Empty).ToString() == DriverName)
                { retVal.Add(printer); }
            }

            return (string[])retVal.ToArray(typeof(string));
        }

        /// <summary>
        /// Setting Checked inside this handler raises AfterCheck again, so the cascades below
        /// recurse through it. A printer change sets its driver, and the driver branch then copies
        /// that state to all of its printers. Printers under one driver therefore always share a
        /// state.
        /// </summary>
        private void tvPrinterList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode root = tvPrinterList.Nodes[0];

            // if theroot was checked, check all children of root
            if (e.Node == root)
            {
                // if root was tagged for an update, dont call this update again, avoid an endless update loop
                if (root.Tag != null && root.Tag.GetType() == typeof(bool) && (bool)root.Tag)
                { return; }

                this.SetCheckOnAllNodes(root.Nodes, root.Checked);
            }
            // otherwise, if a child node was altered, force a check on all its children
            else if (e.Node.Parent == root)
            {
                this.SetCheckOnAllNodes(e.Node.Nodes, e.Node.Checked);

                // set the appropriate state of root based on whether or not all nodes are checked
                this.UpdateTVRootChecked();
            }
            // otherwise, if a child's child was altered, make the parent display the same state
            else
            {
                e.Node.Parent.Checked = e.Node.Checked;
            }
        }

        private void SetCheckOnAllNodes(TreeNodeCollection tnc, bool Checked)
        {
            foreach (TreeNode node in tnc)
            {
                // Assigning only on change keeps nodes already in the target state from raising
                // extra AfterCheck events.
                if (node.Checked != Checked) { node.Checked = Checked; }
                this.SetCheckOnAllNodes(node.Nodes, Checked);
            }
        }

        /// <summary>
        /// Check's root's checked state based on all its children
        /// </summary>
        private void UpdateTVRootChecked()
        {
            TreeNode root = this.tvPrinterList.Nodes[0];

            // The finally block clears the tag on the early return too. Otherwise later root
            // clicks would stop cascading.
            try
            {
                // Set root's tag to a flag that specifies we're editing its subnodes
                // The code will check for this in this.tvPrinterList_AfterCheck
                root.Tag = true;

                // loop through all root's children
                foreach (TreeNode node in root.Nodes)
                {
                    // if any node in the list is not checked, uncheck the root node and get out
                    if (!node.Checked)
                    {
                        if (root.Checked) { root.Checked = false; }
                        return;
                    }
                }

                // otherwise, if we make it to this point, all the nodes are checked, so check root's node
                if (!root.Checked) { root.Checked = true; }
            }
            finally
            {
                // no matter what happens, get rid of root's tag
                root.Tag = null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        { this.Close(); }

        /// <summary>
        /// Apply runs with the button as sender, so the restart prompt appears before the form
        /// closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        { this.btnApply_Click(sender, e); this.Close(); }

        /// <summary>
        /// The sender doubles as a mode flag. Boxed false writes the registry only, boxed true also
        /// restarts the spooler without asking, and any other sender asks first. Only driver nodes
        /// are read; printer nodes matter only through their driver.
        /// </summary>
        internal void btnApply_Click(object sender, EventArgs e)
        {
            // TreeNodes
            TreeNode driverNode; // node containing driver

            // Registry
            RegistryKey driverKey; // the registry key of the driver
            RegistryKey printerKey; // the registry key of the printer

            // Registry Values
            string driverMonitor; // the driver's monitor setting
            // Attributes defaults to 0 when missing. Bit 2048 is only ever set here, so unchecking
            // a driver leaves that bit on in its printers.
            int attributes; // the printer's Attributes setting

            // loop through all nodes under root
            foreach (TreeNode node in this.tvPrinterList.Nodes[0].Nodes)
            {
                // set node as the current driver node
                driverNode = node;

                // open the driver's registry key
                driverKey = Program.DriversKey.OpenSubKey(driverNode.Text, true);

                // set driverMonitor to the value of the driver's Monitor key, defaulting to an empty string if it doesn't exist
                driverMonitor = (string)driverKey.GetValue("Monitor", string.Empty);

                // if the driver is checked, set driverMonitor to DormeRo Language Monitor, regardless of what it was prior
                if (driverNode.Checked) { driverMonitor = Program.DormeRoMonitorName; }
                // otherwise, if the driver is not checked and it currently uses DormeRo Language Monitor, clear driverMonitor, effectively reverting it to its default monitor
                else if (driverMonitor == Program.DormeRoMonitorName) { driverMonitor = string.Empty; }

                // set the driver's Monitor value to driverMonitor
                driverKey.SetValue("Monitor", driverMonitor, RegistryValueKind.String);

                // close driverKey and dispose of resources
                driverKey.Dispose();

                // if the current driver is checked
                if (driverNode.Checked)
                {
                    // then we need to loop through all printers that are assigned to driverNode
                    foreach (TreeNode printNode in driverNode.Nodes)
                    {
                        // open the printer's registry key
                        printerKey = Program.PrintersKey.OpenSubKey(printNode.Text, true);

                        // get the value for the printer's Attributes setting
                        attributes = (int)printerKey.GetValue("Attributes", 0);

                        // turn on the OutputFile flag
                        attributes = attributes | 2048;

                        // set the value of the printer's Attributes setting
                        printerKey.SetValue("Attributes", attributes, RegistryValueKind.DWord);

                        // close printerKey and dispose of resouces
                        printerKey.Dispose();
                    }
                }
            }

            // Written on every apply, including silent runs. There, leaving out /enabledebug turns
            // logging off.
            Program.MonitorKey.SetValue("LogFile", chkEnableDebug.Checked ? 1 : 0);

            // if sender was initiated with false, we don't want to restart the spooler or tell the user anything
            if (object.Equals(sender, false)) { return; }

            // if sender was initiated with true, just restart the spooler
            // otherwise, prompt the user to restart the spooler
            if
            (
                (object.Equals(sender, true)) ||
                (DialogResult.Yes == MessageBox.Show(this, "The 'Windows Print Spooler' must be restarted for changes to take affect.\r\nWould you like to restart it now?", "Restart Spooler?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            )
            { this.RestartSpooler(); }
        }

        /// <summary>
        /// A spooler that is not running is left stopped. The finally block re-enables the panel
        /// even if a wait times out and throws.
        /// </summary>
        internal void RestartSpooler()
        {
            try
            {
                //Disable controls
                this.pnlMain.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the disabled panel and wait cursor repaint before the blocking
                // waits.
                Application.DoEvents();

                // If the spooler isn't running, don't try to restart it
                if (this.scSpoolerService.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                { return; }

                // Stop the spooler service and wait for it to stop
                this.scSpoolerService.Stop();
                // Each wait allows at most one minute.
                this.scSpoolerService.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));

                // Start the spooler service and wait for it to start
                this.scSpoolerService.Start();
                this.scSpoolerService.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));
            }
            finally
            {
                //Re-enable controls
                this.pnlMain.Enabled = true;
                this.Cursor = Cursors.Default;
                Application.DoEvents();
            }
        }
    }
}
