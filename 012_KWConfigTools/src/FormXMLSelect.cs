/*
 * Lets the user pick which groups of settings to save. Rows of SubMain.Settings.KwSettings are
 * shown as a three-level checkbox tree: a root "All Settings", one category node per control type
 * with a null Tag, and one leaf per row tagged with its ushort xml_group. The AfterCheck handler
 * keeps parents and children consistent, guarded by a flag, because its own Checked assignments
 * raise the event again. On OK, leaf states are written back into every row with the same
 * xml_group, the table's changes are accepted, and Save_Settings is called. Canceled then reports
 * whether that happened.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace KW_ConfigTools
{
    internal class FormXMLSelect : Form
    {
        #region Public Properties
        /// <summary>
        /// Starts true and becomes false only when OK succeeds, so closing by Cancel, Escape or the
        /// title bar all read as canceled.
        /// </summary>
        internal bool Canceled
        {
            get { return intCanceled; }
        }
        #endregion

        #region Member Vars
        private bool intCanceled = true;
        /// <summary>
        /// Re-entrancy guard: while true, AfterCheck returns at once, so cascading Checked
        /// assignments do not trigger further cascades.
        /// </summary>
        private bool ChecksChanging = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView tvXMLList;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        #endregion

        #region Constructor
        internal FormXMLSelect()
        {
            InitializeComponent();
        }
        #endregion

        private void FormXMLSelect_Load(object sender, EventArgs e)
        {
            PopulateTree();
        }

        private void PopulateTree()
        {
            DataTable dtKW_Settings = SubMain.Settings.KwSettings;
            DataRow[] drTCP_Settings;
            // Only rows under the XML registry path on the xml_save tab become tree entries, and
            // the same filter is reused when saving.
            drTCP_Settings = dtKW_Settings.Select("registry_key_path = 'ConfigTool\\XML' AND tab_location = " + (ushort) kw_tabs.xml_save);

            string strControlType, strText;
            TreeNode tnNew;
            TreeNode[] arrExisting;
            TreeNode tnControlType;
            foreach (DataRow dr in drTCP_Settings)
            {
                // Check to see if this setting is supported by this product type.
                if ((Convert.ToByte(dr[SubMain.Settings.prod_type]) & (byte) prodtypes.PROD_SETTINGS_MANAGER) != (byte) prodtypes.PROD_SETTINGS_MANAGER)
                    continue;

                // A row lacking a control type or a display text gets no node at all.
                strControlType = Convert.ToString(dr[SubMain.Settings.control_type]);
                strText = Convert.ToString(dr[SubMain.Settings.form_control]);
                if (string.IsNullOrEmpty(strControlType) || string.IsNullOrEmpty(strText))
                    continue;

                // Create an Item for this settings
                tnNew = new TreeNode(strText);
                // The ushort Tag marks a leaf. AfterCheck treats a null Tag as a category, and
                // saving only processes nodes whose Tag is a ushort.
                tnNew.Tag = Convert.ToUInt16(dr[SubMain.Settings.xml_group]);
                tnNew.Checked = Convert.ToBoolean(dr[SubMain.Settings.current_value]);

                // Create the Control Type (parent) if it doesn't exist already
                if (tvXMLList.Nodes.Count < 1)
                    tvXMLList.Nodes.Add("All Settings");

                // Categories are found by Name ("node" plus the control type) among the root's
                // direct children only, so rows sharing a control type land under one category.
                arrExisting = tvXMLList.Nodes[0].Nodes.Find("node" + strControlType, false);
                if (arrExisting.Length > 0)
                    tnControlType = arrExisting[0];
                else
                {
                    tnControlType = new TreeNode(strControlType);
                    tnControlType.Name = "node" + tnControlType.Text;
                    tnControlType.Tag = null;

                    tvXMLList.Nodes[0].Nodes.Add(tnControlType);
                }

                tnControlType.Nodes.Add(tnNew);
            }

            tvXMLList.Sort();

            // NodeCheckInit assigns Checked on many nodes, and the guard stops each assignment
            // from cascading through AfterCheck.
            ChecksChanging = true;
            NodeCheckInit(tvXMLList.Nodes);
            ChecksChanging = false;
            if (tvXMLList.Nodes.Count > 0)
                tvXMLList.Nodes[0].Expand();
        }
        
        /// <summary>
        /// Post-order: children are settled before their parent, so a category reflects its leaves
        /// and then the root reflects the categories. For example, a category whose leaves are true
        /// and false becomes unchecked, which in turn unchecks the root.
        /// </summary>
        private void NodeCheckInit(TreeNodeCollection Nodes)
        {
            if (Nodes == null)
                return;

            foreach (TreeNode tn in Nodes)
            {
                if (tn.Nodes != null && tn.Nodes.Count >= 1)
                {
                    NodeCheckInit(tn.Nodes);
                    tn.Checked = AllNodeChildrenChecked(tn.Nodes, false);
                }
            }
        }

        private void tvXMLList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            bool bSetChecksChanging = false;
            // Only the outermost call, the user's click, does the cascade. Nested events raised by
            // the assignments below return here.
            if (!ChecksChanging)
            {
                ChecksChanging = true;
                bSetChecksChanging = true;
            }
            else
                return;

            try
            {
                // Make sure we were passed a node.
                if (e.Node == null)
                    return;

                // This is the all settings node... make all nodes match it
                if (e.Node.Parent == null)
                    CheckChildNodes(e.Node.Nodes, e.Node.Checked, true);
                // Handle category nodes
                else if (e.Node.Tag == null)
                {
                    // Check all child nodes to match.
                    CheckChildNodes(e.Node.Nodes, e.Node.Checked, true);
                    // check the parent nodes if we are unchecking (not checking)
                    if (!e.Node.Checked) // unchecking... clear parent check.
                        CheckParentNodes(e.Node, e.Node.Checked, true);
                    // checking ... if all children are checked, check the parents
                    else if (AllNodeChildrenChecked(e.Node.Parent.Nodes, true))
                        CheckParentNodes(e.Node, e.Node.Checked, true);
                }
                // We are dealing with a child of a category (check/uncheck parent if needed)
                else
                {
                    if (!e.Node.Checked)    // unchecking a node would always change the parent to unchecked.
                        CheckParentNodes(e.Node, e.Node.Checked, true);
                    else if (e.Node.Parent != null && AllNodeChildrenChecked(e.Node.Parent.Nodes, true))
                        // If all peers are checked (including this one, since this operation happens after the control is checked
                        // Check all parent nodes up the tree list from this node.
                        CheckParentNodes(e.Node, e.Node.Checked, true);
                }
            }
            finally 
            {
                // Only the call that set the flag clears it, so the guard survives the early
                // return and any exception.
                if (bSetChecksChanging)
                    ChecksChanging = false;
            }
        }

        /// <summary>
        /// All Nodes in this collection are checked.
        /// </summary>
        private bool AllNodeChildrenChecked(TreeNodeCollection Nodes, bool Recursive)
        {
            // An empty or null collection counts as all checked, so a node without children never
            // blocks its parent from being checked.
            if (Nodes == null || Nodes.Count < 1)
                return true;    

            foreach (TreeNode tn in Nodes)
            {
                if (!tn.Checked)
                    return false;
                else if (Recursive && !AllNodeChildrenChecked(tn.Nodes, Recursive))
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// At least one Node in this collection is checked.
        /// </summary>
        private bool AnyNodeChildrenChecked(TreeNodeCollection Nodes, bool Recursive)
        {
            // Mirror of the rule above: an empty collection has nothing checked.
            if (Nodes == null || Nodes.Count < 1)
                return false;    

            foreach (TreeNode tn in Nodes)
            {
                if (tn.Checked)
                    return true;
                else if (Recursive && AnyNodeChildrenChecked(tn.Nodes, Recursive))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each assignment raises AfterCheck, which exits immediately because the caller has
        /// already set ChecksChanging.
        /// </summary>
        private void CheckChildNodes(TreeNodeCollection Nodes, bool Checked, bool Recursive)
        {
            if (Nodes == null)
                return;

            foreach (TreeNode tn in Nodes)
            {
                tn.Checked = Checked;

                if (Recursive && tn.Nodes != null && tn.Nodes.Count > 0)
                    CheckChildNodes(tn.Nodes, Checked, Recursive);
            }
        }

        /// <summary>
        /// Unchecking always propagates to every ancestor. Checking reaches a parent only if all
        /// its children, recursively, are checked. Recursion stops once it reaches a node with no
        /// parent, after that node has been updated as the parent of a category.
        /// </summary>
        private void CheckParentNodes(TreeNode Node, bool Checked, bool Recursive)
        {
            // never change the top level (i.e. "All Settings" treenode)
            if (Node == null || Node.Parent == null) return;

            // Check or uncheck the parent based on the group
            if ((Checked && AllNodeChildrenChecked(Node.Parent.Nodes, true)) || !Checked)
                Node.Parent.Checked = Checked;

            // If requested, check or uncheck the next parent up, if needed
            if (Recursive)
                CheckParentNodes(Node.Parent, Checked, Recursive);
        }

        private void SaveTreeToTable()
        {
            SaveCheckedChildrenToTable(this.tvXMLList.Nodes);
            // Called after the row values are written, so the table no longer reports those edits
            // as pending changes.
            SubMain.Settings.KwSettings.AcceptChanges();
        }

        private void SaveCheckedChildrenToTable(TreeNodeCollection Nodes)
        {
            if (Nodes == null)
                return;

            DataRow[] drTcpSetting;
            foreach (TreeNode tn in Nodes)
            {
                if (tn.Tag != null && tn.Tag.GetType() == typeof(ushort))
                {
                    // Every row of this xml_group gets the node's state. If several leaves share a
                    // group, the one visited last decides the value.
                    drTcpSetting = SubMain.Settings.KwSettings.Select("registry_key_path = 'ConfigTool\\XML' AND tab_location = " + (ushort)kw_tabs.xml_save + " AND xml_group = " + tn.Tag.ToString());
                    if (drTcpSetting == null) drTcpSetting = new DataRow[0];

                    foreach (DataRow dr in drTcpSetting)
                        dr[SubMain.Settings.current_value] = tn.Checked ? 1 : 0;
                }

                // Recursion covers category and root nodes too, which carry no ushort Tag and are
                // only descended through.
                SaveCheckedChildrenToTable(tn.Nodes);
            }
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The check includes the root and categories, but those are only checked when all
            // their leaves are, so this amounts to at least one checked leaf.
            if (AnyNodeChildrenChecked(this.tvXMLList.Nodes, true))
            {
                this.intCanceled = false;
                this.SaveTreeToTable();
                // Runs after SaveTreeToTable so the saved settings include the new current_value
                // entries.
                SubMain.Settings.Save_Settings(true, SubMain.reg_location, kw_tabs.xml_save.ToString());
                this.Close();
            }
            else
                MessageBox.Show("You must select at least one settings group to save.", "Please Select some Settings.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.intCanceled = true;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tvXMLList = new System.Windows.Forms.TreeView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvXMLList
            // 
            this.tvXMLList.BackColor = System.Drawing.SystemColors.Window;
            this.tvXMLList.CheckBoxes = true;
            this.tvXMLList.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvXMLList.Location = new System.Drawing.Point(0, 0);
            this.tvXMLList.Name = "tvXMLList";
            this.tvXMLList.Size = new System.Drawing.Size(314, 427);
            this.tvXMLList.TabIndex = 0;
            this.tvXMLList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvXMLList_AfterCheck);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 433);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 433);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormXMLSelect
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 458);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tvXMLList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormXMLSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Settings to Save";
            this.Load += new System.EventHandler(this.FormXMLSelect_Load);
            this.ResumeLayout(false);
        }
    }
}
