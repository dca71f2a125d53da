/*
 * Runs a modal WinForms editor over one DormeRoACLBase list, shown as a two-level tree. Top-level
 * node i stands for list entry i, and its children stand for that entry's pages by the same index.
 * Each add, rename, delete, move, sort or mode change is applied to both the tree and
 * clsAccess_Control at matching indexes, so the two must stay in the same order. Each of these
 * sets ACL_Dirty, which callers read through ACL_Modified. The Load handler picks captions, combo
 * items and an optional message form from the list's concrete type. Renames always end in
 * treeACL_View_AfterLabelEdit, which validates the text and writes it to the node and the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools {
	// Frm View ACL
	//
	// This form allows the administrator to change the access type,
	//		edit domain targets, and reorder the access list entries.

	internal class FormACLView : Form {
		/// <summary>
		/// Pending label text for treeACL_View_AfterLabelEdit. The SelectedNodeName setter fills
		/// it, and the handler resets it to null after each applied or rejected edit.
		/// </summary>
		private string newLabel;
		/// <summary>
		/// True once any change reaches clsAccess_Control. btnCancel_Click resets it to false.
		/// </summary>
		private bool ACL_Dirty;
		private Label lblAccess_Type;
		private ComboBox comboAccess_Type;
		private TreeView treeACL_View;
		private ContextMenu menuTree;
		private MenuItem contextDomain;
		private MenuItem contextPage;
		private MenuItem contextEdit;
		private MenuItem contextDelete;
		private Label label1;
		private MenuItem contextSep2;
		private MenuItem contextSep1;
		private MenuItem contextUp;
		private MenuItem contextDown;
		private Button btnEdit;
		private Button btnUp;
		private Button btnAdd_Page;
		private Button btnAdd_Domain;
		private ToolTip toolTip1;
		private Button btnDelete;
		private Button btnCancel;
		private Button btnOK;
		private Button btnSort;
		private Button btnDown;
		private System.ComponentModel.IContainer components;
		private ImageList imageList1;
		private ContextMenu contextHelp;
		private MenuItem contextHelp_Help;
		private ContextMenu contextBlank;
		private Button btnBlockMsgs;
		/// <summary>
		/// The list being edited, held by reference, so every change lands directly in the caller's
		/// object. Tree node indexes are used as indexes into it.
		/// </summary>
		private DormeRoACLBase clsAccess_Control;
		/// <summary>
		/// Created only when the list is a BrowserACL; stays null for other types.
		/// </summary>
		internal FormBrwsrACLMsgs frmACLMsgs;
		private LinkLabel lbHelp;
		/// <summary>
		/// Created only when the list is a ProtocolACL; stays null for other types.
		/// </summary>
		internal FormProtACLMsgs frmACLMsgs2;

		// SelectedNodeName
		//
		// Attempts to set the name of the domain in the currently selected node.
		// You cannot use it to change the name of a page name.

		internal string SelectedNodeName
		{
			// Returns the text of a selected top-level node. Returns null when nothing is selected
			// or a page is selected.
			get
			{
				if (treeACL_View.SelectedNode != null && treeACL_View.SelectedNode.Parent == null)
					return treeACL_View.SelectedNode.Text;
				else
					return null;
			}
			set
			{
				// Domain nodes only. The setter stores the value in newLabel and then ends the
				// edit with cancel set. The AfterLabelEdit handler receives no typed label in that
				// case, so it falls back on newLabel and runs the usual validation and list
				// update.
				if (treeACL_View.SelectedNode != null && treeACL_View.SelectedNode.Parent == null) {
					treeACL_View.LabelEdit = true;
					treeACL_View.SelectedNode.BeginEdit();

					newLabel = value;
					treeACL_View.SelectedNode.EndEdit(true);
				}
			}
		}

		// Page_ACL_Type
		//
		// Temporarily sets the restriction type of the currently selected node.

		internal ACLModes Page_ACL_Type
		{
			get
			{
				// Reads PageMode of the list entry at the selected top-level index. It reports
				// NoRestrictions when no node or a page node is selected.
				if (treeACL_View.SelectedNode != null && treeACL_View.SelectedNode.Parent == null)
					return clsAccess_Control[treeACL_View.SelectedNode.Index].PageMode;
				else
					return ACLModes.NoRestrictions;
			}
			set
			{
				// Acts only when the mode really changes. Refresh_Node then rebuilds the child
				// nodes, because a page node's image index equals its domain's PageMode cast to
				// int.
				if (treeACL_View.SelectedNode != null && treeACL_View.SelectedNode.Parent == null && clsAccess_Control[treeACL_View.SelectedNode.Index].PageMode != value) {
					clsAccess_Control[treeACL_View.SelectedNode.Index].PageMode = value;
					ACL_Dirty = true;
					Refresh_Node();
				}
			}
		}

		// ACL_Modified
		//
		// Reports whether or not the ACL has been modified.

		internal bool ACL_Modified
		{
			get
			{
				return ACL_Dirty;
			}
		}

		// ACLType
		//
		// Returns the run-time type of the DormeRoACLBase object provided.

		internal Type ACLType
		{
			get
			{
				// Callers compare this with typeof(...). That is exact type equality, so a
				// subclass of ProtocolACL would not match typeof(ProtocolACL).
				return (clsAccess_Control.GetType());
			}
		}

		// Constructor
		//
		// Sets up and initializes the form.

		internal FormACLView(DormeRoACLBase ACL)
		{
			// Initialize the form
			InitializeComponent();

			// Set up the data
			clsAccess_Control = ACL;
		}

		// Dispose
		//
		// Wrapper for the form's standard dispose method.

		protected override void Dispose(bool disposing)
		{
			// The container owns imageList1 and toolTip1, so disposing it releases them with the
			// form.
			if (disposing && components != null)
				components.Dispose();

			// Perform the standard action of the wrapped Dispose definition
			base.Dispose(disposing);
		}

		// InitializeComponent
		//
		// Define the state and behavior of the form.

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormACLView));
			this.treeACL_View = new System.Windows.Forms.TreeView();
			this.contextBlank = new System.Windows.Forms.ContextMenu();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.menuTree = new System.Windows.Forms.ContextMenu();
			this.contextDomain = new System.Windows.Forms.MenuItem();
			this.contextPage = new System.Windows.Forms.MenuItem();
			this.contextSep1 = new System.Windows.Forms.MenuItem();
			this.contextEdit = new System.Windows.Forms.MenuItem();
			this.contextDelete = new System.Windows.Forms.MenuItem();
			this.contextSep2 = new System.Windows.Forms.MenuItem();
			this.contextUp = new System.Windows.Forms.MenuItem();
			this.contextDown = new System.Windows.Forms.MenuItem();
			this.lblAccess_Type = new System.Windows.Forms.Label();
			this.comboAccess_Type = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSort = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnAdd_Page = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnAdd_Domain = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.contextHelp = new System.Windows.Forms.ContextMenu();
			this.contextHelp_Help = new System.Windows.Forms.MenuItem();
			this.btnBlockMsgs = new System.Windows.Forms.Button();
			this.lbHelp = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// treeACL_View
			// 
			this.treeACL_View.ContextMenu = this.contextBlank;
			this.treeACL_View.HideSelection = false;
			this.treeACL_View.ImageIndex = 0;
			this.treeACL_View.ImageList = this.imageList1;
			this.treeACL_View.Location = new System.Drawing.Point(8, 45);
			this.treeACL_View.Name = "treeACL_View";
			this.treeACL_View.PathSeparator = "/";
			this.treeACL_View.SelectedImageIndex = 0;
			this.treeACL_View.Size = new System.Drawing.Size(464, 376);
			this.treeACL_View.TabIndex = 3;
			this.treeACL_View.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeACL_View_AfterLabelEdit);
			this.treeACL_View.DoubleClick += new System.EventHandler(this.treeACL_View_DoubleClick);
			this.treeACL_View.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeACL_View_MouseUp);
			this.treeACL_View.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeACL_View_AfterSelect);
			this.treeACL_View.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeACL_View_KeyUp);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// menuTree
			// 
			this.menuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.contextDomain,
            this.contextPage,
            this.contextSep1,
            this.contextEdit,
            this.contextDelete,
            this.contextSep2,
            this.contextUp,
            this.contextDown});
			// 
			// contextDomain
			// 
			this.contextDomain.Index = 0;
			this.contextDomain.Text = "Add Domain...";
			this.contextDomain.Click += new System.EventHandler(this.contextDomain_Click);
			// 
			// contextPage
			// 
			this.contextPage.Index = 1;
			this.contextPage.Text = "Add Page...";
			this.contextPage.Click += new System.EventHandler(this.contextPage_Click);
			// 
			// contextSep1
			// 
			this.contextSep1.Index = 2;
			this.contextSep1.Text = "-";
			// 
			// contextEdit
			// 
			this.contextEdit.Index = 3;
			this.contextEdit.Text = "Edit Selection...";
			this.contextEdit.Click += new System.EventHandler(this.contextEdit_Click);
			// 
			// contextDelete
			// 
			this.contextDelete.Index = 4;
			this.contextDelete.Text = "Delete Selection...";
			this.contextDelete.Click += new System.EventHandler(this.contextDelete_Click);
			// 
			// contextSep2
			// 
			this.contextSep2.Index = 5;
			this.contextSep2.Text = "-";
			// 
			// contextUp
			// 
			this.contextUp.Index = 6;
			this.contextUp.Text = "Move Selection Up";
			this.contextUp.Click += new System.EventHandler(this.contextUp_Click);
			// 
			// contextDown
			// 
			this.contextDown.Index = 7;
			this.contextDown.Text = "Move Selection Down";
			this.contextDown.Click += new System.EventHandler(this.contextDown_Click);
			// 
			// lblAccess_Type
			// 
			this.lblAccess_Type.AutoSize = true;
			this.lblAccess_Type.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAccess_Type.Location = new System.Drawing.Point(224, 21);
			this.lblAccess_Type.Name = "lblAccess_Type";
			this.lblAccess_Type.Size = new System.Drawing.Size(88, 16);
			this.lblAccess_Type.TabIndex = 2;
			this.lblAccess_Type.Text = "Access Type:";
			this.lblAccess_Type.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// comboAccess_Type
			// 
			this.comboAccess_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAccess_Type.Location = new System.Drawing.Point(312, 21);
			this.comboAccess_Type.Name = "comboAccess_Type";
			this.comboAccess_Type.Size = new System.Drawing.Size(160, 21);
			this.comboAccess_Type.TabIndex = 0;
			this.toolTip1.SetToolTip(this.comboAccess_Type, "Change the ACL type.");
			this.comboAccess_Type.SelectedIndexChanged += new System.EventHandler(this.comboAccess_Type_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Access List:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// btnSort
			// 
			this.btnSort.Location = new System.Drawing.Point(344, 429);
			this.btnSort.Name = "btnSort";
			this.btnSort.Size = new System.Drawing.Size(72, 24);
			this.btnSort.TabIndex = 8;
			this.btnSort.Text = "Sort List";
			this.toolTip1.SetToolTip(this.btnSort, "Sort the ACL alphabetically.");
			this.btnSort.Click += new System.EventHandler(this.btnSort_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(184, 429);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(56, 23);
			this.btnEdit.TabIndex = 6;
			this.btnEdit.Text = "Edit...";
			this.toolTip1.SetToolTip(this.btnEdit, "Edit the currently selected ACL item.");
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd_Page
			// 
			this.btnAdd_Page.Location = new System.Drawing.Point(104, 429);
			this.btnAdd_Page.Name = "btnAdd_Page";
			this.btnAdd_Page.Size = new System.Drawing.Size(72, 23);
			this.btnAdd_Page.TabIndex = 5;
			this.btnAdd_Page.Text = "Add Page...";
			this.toolTip1.SetToolTip(this.btnAdd_Page, "Add a page to the Access Control List.");
			this.btnAdd_Page.Click += new System.EventHandler(this.btnAdd_Page_Click);
			// 
			// btnUp
			// 
			this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
			this.btnUp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnUp.Location = new System.Drawing.Point(424, 429);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(24, 24);
			this.btnUp.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnUp, "Move Selection Up");
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
			this.btnDown.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnDown.Location = new System.Drawing.Point(448, 429);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(24, 24);
			this.btnDown.TabIndex = 2;
			this.toolTip1.SetToolTip(this.btnDown, "Move Selection Down");
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnAdd_Domain
			// 
			this.btnAdd_Domain.Location = new System.Drawing.Point(8, 429);
			this.btnAdd_Domain.Name = "btnAdd_Domain";
			this.btnAdd_Domain.Size = new System.Drawing.Size(88, 23);
			this.btnAdd_Domain.TabIndex = 4;
			this.btnAdd_Domain.Text = "Add Domain...";
			this.toolTip1.SetToolTip(this.btnAdd_Domain, "Add a domain filter to the Access Control List.");
			this.btnAdd_Domain.Click += new System.EventHandler(this.btnAdd_Domain_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnDelete.Location = new System.Drawing.Point(248, 429);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(72, 24);
			this.btnDelete.TabIndex = 7;
			this.btnDelete.Text = "Delete...";
			this.toolTip1.SetToolTip(this.btnDelete, "Delete the currently selected ACL item.");
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(400, 461);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(320, 461);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
			// btnBlockMsgs
			// 
			this.btnBlockMsgs.Location = new System.Drawing.Point(8, 461);
			this.btnBlockMsgs.Name = "btnBlockMsgs";
			this.btnBlockMsgs.Size = new System.Drawing.Size(128, 23);
			this.btnBlockMsgs.TabIndex = 9;
			this.btnBlockMsgs.Text = "Restriction Messages...";
			this.btnBlockMsgs.Visible = false;
			this.btnBlockMsgs.Click += new System.EventHandler(this.btnBlockMsgs_Click);
			// 
			// lbHelp
			// 
			this.lbHelp.AutoSize = true;
			this.lbHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbHelp.LinkColor = System.Drawing.Color.Red;
			this.lbHelp.Location = new System.Drawing.Point(8, 3);
			this.lbHelp.Name = "lbHelp";
			this.lbHelp.Size = new System.Drawing.Size(68, 13);
			this.lbHelp.TabIndex = 12;
			this.lbHelp.TabStop = true;
			this.lbHelp.Text = "[Help Link]";
			this.lbHelp.VisitedLinkColor = System.Drawing.Color.Red;
			this.lbHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbHelp_LinkClicked);
			// 
			// FormACLView
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 487);
			this.ContextMenu = this.contextHelp;
			this.ControlBox = false;
			this.Controls.Add(this.lbHelp);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnBlockMsgs);
			this.Controls.Add(this.btnAdd_Domain);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnAdd_Page);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnSort);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblAccess_Type);
			this.Controls.Add(this.comboAccess_Type);
			this.Controls.Add(this.treeACL_View);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormACLView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ACL Editor";
			this.Load += new System.EventHandler(this.FormACLView_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		// FormACLView_Load
		//
		// Prepares the form for display.

		private void FormACLView_Load(object sender, EventArgs e)
		{
			// The combo items added in each branch must come before the combo's SelectedIndex is
			// set from ListMode further down. The index is the ListMode value, so the protocol
			// list, with two items, supports only modes 0 and 1.
			if (clsAccess_Control is BrowserACL) {
				this.Text = "Browsing ACL Editor";

				// Add items to combobox
				comboAccess_Type.Items.AddRange(new object[] {
														"No Restrictions",
														"Allow List",
														"Revoke List"});

				// Load Message form
				frmACLMsgs = new FormBrwsrACLMsgs();
				// The restriction-messages button is shown only for browser and protocol lists,
				// the two types that get a message form.
				btnBlockMsgs.Visible = true;
			} else if (clsAccess_Control is ProtocolACL) {
				this.Text = "URL Protocol Allow List";

				// Add items to combobox
				comboAccess_Type.Items.AddRange(new object[] {
														"Disabled",
														"Enabled"});

				// Hide buttons that do nothing
				btnAdd_Page.Visible = false;
				// Protocol lists have no pages, so only the domain-level add is offered,
				// relabelled for protocols.
				btnAdd_Domain.Text = "Add Protocol...";
				contextDomain.Text = "Add Protocol...";
				contextPage.Visible = false;

				// Load Message form
				frmACLMsgs2 = new FormProtACLMsgs();
				btnBlockMsgs.Visible = true;
			} else if (clsAccess_Control is ScriptACL) {
				this.Text = "Scripting ACL Editor";

				// Add items to combobox
				comboAccess_Type.Items.AddRange(new object[] {
														"No Restrictions",
														"Allow Scripting",
														"Block Scripting"});
			} else if (clsAccess_Control is InputACL) {
				this.Text = "Input Device ACL Editor";

				// Add items to combobox
				comboAccess_Type.Items.AddRange(new object[] {
														"No Restrictions",
														"Allow Input Device",
														"Block Input Device"});
			}

			lbHelp.Text = "Enabling this feature vastly improves security. CLICK HERE to read more.";

			if (SubMain.EE) lbHelp.Text = "If you don't click here, then you will forever be cursed.";

			LinkArea la = new LinkArea();

			// Links only the words "click here", matched without regard to case. In the default
			// text, Start becomes the index of "CLICK HERE" and Length becomes 10. If the phrase
			// is missing, the text is cleared and the default empty LinkArea is kept.
			if (lbHelp.Text.Length > 0 && lbHelp.Text.IndexOf("click here", StringComparison.InvariantCultureIgnoreCase) > -1) {
				la.Start = lbHelp.Text.IndexOf("click here", StringComparison.InvariantCultureIgnoreCase);
				la.Length = "click here".Length;
			}
			else {
				lbHelp.Text = string.Empty;
			}

			lbHelp.LinkArea = la;

			// Set combobox to default
			comboAccess_Type.SelectedIndex = (int)clsAccess_Control.ListMode;

			// Populate Tree with data
			Populate_Tree();
			// Setting SelectedIndex just above raises comboAccess_Type_SelectedIndexChanged before
			// the tree is filled. At most one of these two message forms exists for any list.
			if (frmACLMsgs != null) frmACLMsgs.LoadMessages();
			if (frmACLMsgs2 != null) frmACLMsgs2.LoadMessages();

			// A list of five domains or fewer opens fully expanded. A longer list opens collapsed.
			if (treeACL_View.Nodes.Count <= 5)
				treeACL_View.ExpandAll();
			else
				treeACL_View.CollapseAll();

			// Selecting the first domain raises AfterSelect, which sets the buttons for that
			// selection.
			if (treeACL_View.Nodes.Count > 0) {
				treeACL_View.SelectedNode = treeACL_View.Nodes[0];
			}

			// Leaves the form's right-click help menu with no items once loaded.
			contextHelp.MenuItems.Clear();
		}

		// treeACL_View_DoubleClick
		//
		// Initiates the editing of the selected item,
		//		or opens the properties form, if at the top node.

		private void treeACL_View_DoubleClick(object sender, EventArgs e)
		{
			// Check to see if it's at the top prior to editing
			if (treeACL_View.SelectedNode.Parent == null && ACLType != typeof(ProtocolACL)) {
				// A domain double-clicked in a non-protocol list opens FormACLDomain with the
				// domain's name and PageMode as an int. The dialog's result is not read here.
				// Pages and protocol entries are renamed in place instead.
				Form NewDialog;
				treeACL_View.SelectedNode.Expand();
				NewDialog = new FormACLDomain(treeACL_View.SelectedNode.Text, (int)clsAccess_Control[treeACL_View.SelectedNode.Index].PageMode);
				NewDialog.ShowDialog(this);
			} else {
				// Start the label editing
				treeACL_View.LabelEdit = true;
				// Dereferences SelectedNode, so a node must be selected when the double-click
				// arrives.
				treeACL_View.SelectedNode.BeginEdit();
			}
		}

		// treeACL_View_AfterLabelEdit
		//
		// Updates the ACL when a label has been edited.

		private void treeACL_View_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Disables ability to edit outside of ContextMenu call
			e.CancelEdit = true;
			// Cancelling the control's own edit means the node text changes only where this method
			// assigns e.Node.Text after validation. Turning LabelEdit off stops in-place editing
			// until a handler turns it on again.
			treeACL_View.LabelEdit = false;

			// Use new label for editing
			if (e.Label != null) newLabel = e.Label;

			// Process the new ACL entry
			if (newLabel != null) {
				if (ACLType != typeof(ProtocolACL)) {
					newLabel = newLabel.Trim();
					newLabel = newLabel.Replace("http://", "");
					newLabel = newLabel.Replace("https://", "");
					newLabel = newLabel.Replace("ftp://", "");
				} else if (!newLabel.EndsWith(":") && !newLabel.EndsWith("://")) {
					// Protocol labels must end in ':' or '://'. For example, "mailto:" is accepted
					// and "mailto" is rejected.
					MessageBox.Show("Protocols must end with ':' or '://'.", "Invalid Protocol Filter", MessageBoxButtons.OK, MessageBoxIcon.Error);
					newLabel = null;
					// The ACL entry goes before the node because both use e.Node.Index, which is
					// no longer valid after Remove. Only an entry whose current name is itself not
					// a valid protocol (a new one) is dropped; a valid one keeps its old name.
					string oldName = clsAccess_Control[e.Node.Index].DomainName;
					if (!oldName.EndsWith(":") && !oldName.EndsWith("://")) {
						clsAccess_Control.RemoveAt(e.Node.Index);
						e.Node.Remove();
						ACL_Dirty = true;
					}
					return;
				}

				// Update the appropriate node
				if (e.Node.Parent == null) {
					// The slash rule applies only to domain nodes; page names may contain '/'.
					// Returning here leaves the node showing its old text, because the edit was
					// cancelled.
					if (ACLType != typeof(ProtocolACL) && newLabel.IndexOf("/") >= 0) {
						MessageBox.Show("Domain names cannont contain '/' characters.", "Invalid Domain Filter", MessageBoxButtons.OK, MessageBoxIcon.Error);
						newLabel = null;
						return;
					}

					e.Node.Text = newLabel;
					// ACL_Dirty is set only when the stored name really differs. Re-entering the
					// same name leaves the list unmodified.
					if (clsAccess_Control[e.Node.Index].DomainName != newLabel) {
						clsAccess_Control[e.Node.Index].DomainName = newLabel;
						ACL_Dirty = true;
					}
					newLabel = null;
				} else {
					e.Node.Text = newLabel;
					// A page is addressed through its parent's index in the list and then its own
					// index among that entry's pages.
					if (clsAccess_Control[e.Node.Parent.Index][e.Node.Index].PageName != newLabel) {
						clsAccess_Control[e.Node.Parent.Index][e.Node.Index].PageName = newLabel;
						ACL_Dirty = true;
					}
					newLabel = null;
				}
			}
		}

		// contextPage_Click
		//
		// Adds a new page entry and allows the user to place in edit mode.

		private void contextPage_Click(object sender, EventArgs e)
		{
			// Add a node to the control and ACL
			if (treeACL_View.SelectedNode.Parent == null) {
				// Adds a page under the selected domain. The new node's image matches the domain's
				// PageMode, like the pages built by Populate_Tree.
				int ACL_Mask = (int)clsAccess_Control[treeACL_View.SelectedNode.Index].PageMode;
				treeACL_View.SelectedNode.Nodes.Add(new TreeNode("New Entry", ACL_Mask, ACL_Mask));
				treeACL_View.SelectedNode.Expand();
				treeACL_View.LabelEdit = true;

				ACL_Dirty = true;
				// The entry is appended to the list just as the node is appended to the tree, so
				// LastNode matches the new list entry. If the rename is rejected or cancelled, the
				// entry keeps the name "New Entry".
				clsAccess_Control[treeACL_View.SelectedNode.Index].Add("New Entry");
				treeACL_View.SelectedNode.LastNode.BeginEdit();
			} else {
				// With a page selected, the new page goes under that page's parent domain.
				int ACL_Mask = (int)clsAccess_Control[treeACL_View.SelectedNode.Parent.Index].PageMode;
				treeACL_View.SelectedNode.Parent.Nodes.Add(new TreeNode("New Entry", ACL_Mask, ACL_Mask));
				treeACL_View.LabelEdit = true;

				ACL_Dirty = true;
				clsAccess_Control[treeACL_View.SelectedNode.Parent.Index].Add("New Entry");
				treeACL_View.SelectedNode.Parent.LastNode.BeginEdit();
			}
		}

		// treeACL_View_MouseUp
		//
		// Determines what type of context menu should be displayed.

		private void treeACL_View_MouseUp(object sender, MouseEventArgs e)
		{
			// Only the right mouse button opens the context menu.
			if (e.Button != MouseButtons.Right) return;

			Point pnt = new Point(e.X, e.Y);
			treeACL_View.PointToClient(pnt);
			// Over a node, that node becomes selected. Adding a domain is disabled there, and Up
			// or Down is disabled at the first or last position among its siblings.
			TreeNode node = treeACL_View.GetNodeAt(pnt);
			if (node != null && node.Bounds.Contains(pnt)) {
				treeACL_View.SelectedNode = node;
				contextDomain.Enabled = false;
				contextPage.Enabled = true;
				contextUp.Enabled = true;
				contextDown.Enabled = true;

				if (treeACL_View.SelectedNode.Parent == null) {
					if (treeACL_View.SelectedNode.Index == 0) contextUp.Enabled = false;
					if (treeACL_View.SelectedNode.Index == (treeACL_View.Nodes.Count - 1)) contextDown.Enabled = false;
				} else {
					if (treeACL_View.SelectedNode.Index == 0) contextUp.Enabled = false;
					if (treeACL_View.SelectedNode.Index == (treeACL_View.SelectedNode.Parent.Nodes.Count - 1)) contextDown.Enabled = false;
				}

				menuTree.Show(treeACL_View, pnt);
			} else {
				// On blank space, adding a domain is always enabled. The remaining items follow
				// whether any node is still selected.
				contextDomain.Enabled = true;

				if (treeACL_View.SelectedNode == null) {
					contextPage.Enabled = false;
					contextEdit.Enabled = false;
					contextDelete.Enabled = false;
					contextUp.Enabled = false;
					contextDown.Enabled = false;
				} else {
					contextPage.Enabled = true;
					contextEdit.Enabled = true;
					contextDelete.Enabled = true;
					contextUp.Enabled = true;
					contextDown.Enabled = true;
				}

				menuTree.Show(treeACL_View, new Point(e.X, e.Y));
			}
		}

		// contextDomain Click Event handler
		//
		// Adds a new domain entry and allows the user to place in edit mode.

		private void contextDomain_Click(object sender, EventArgs e)
		{
			// Add node to Control and update ACL
			treeACL_View.Nodes.Add(new TreeNode("New Entry", 0, 0));
			// The new domain is appended to both the tree and the list, so their indexes stay
			// aligned. It is then opened for renaming.
			treeACL_View.SelectedNode = treeACL_View.Nodes[(treeACL_View.Nodes.Count - 1)];
			treeACL_View.LabelEdit = true;

			ACL_Dirty = true;
			clsAccess_Control.Add("New Entry");
			treeACL_View.SelectedNode.BeginEdit();
		}

		// contextDelete Click event handler
		//
		// Removes the currently-selected entry from the control and ACL.

		private void contextDelete_Click(object sender, EventArgs e)
		{
			DialogResult dr;

			// The confirmation shows FullPath using the tree's "/" separator, for example
			// "abc/page1" for a page.
			if (treeACL_View.SelectedNode == null) return;

			// Confirm with user
			dr = MessageBox.Show("Are you sure you want to delete " + treeACL_View.SelectedNode.FullPath, "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			// Remove data from ACL
			if (dr == DialogResult.Yes && treeACL_View.SelectedNode.Parent == null) {
				// The list entry is removed before the tree node, while the node's Index still
				// matches the list.
				clsAccess_Control.RemoveAt(treeACL_View.SelectedNode.Index);
				ACL_Dirty = true;
			} else if (dr == DialogResult.Yes) {
				clsAccess_Control[treeACL_View.SelectedNode.Parent.Index].RemoveAt(treeACL_View.SelectedNode.Index);
				ACL_Dirty = true;
			}

			// Remove the node on the tree
			if (dr == DialogResult.Yes) treeACL_View.SelectedNode.Remove();

			// Toggle buttons
			if (treeACL_View.Nodes.Count == 0) {
				btnAdd_Page.Enabled = false;
				btnAdd_Domain.Enabled = true;
				btnUp.Enabled = false;
				btnDown.Enabled = false;
				btnEdit.Enabled = false;
				btnSort.Enabled = false;
				btnDelete.Enabled = false;
			}
		}

		// treeACL_View_KeyUp
		//
		// Captures keyboard events while in the tree.

		private void treeACL_View_KeyUp(object sender, KeyEventArgs e)
		{
			// The Delete key goes through the same confirmed delete as the menu item.
			if (e.KeyCode == Keys.Delete)
				contextDelete_Click(null, null);

			// The Applications key opens the context menu just below the selected node's bounds,
			// which requires a selected node.
			if (e.KeyCode == Keys.Apps) {
				Point Position;
				Rectangle r = treeACL_View.SelectedNode.Bounds;
				Position = new Point(r.Left, treeACL_View.SelectedNode.Bounds.Bottom);
				menuTree.Show(treeACL_View, Position);
			}
		}

		// contextEdit_Click
		//
		// Modifies the selected item in place.

		private void contextEdit_Click(object sender, EventArgs e)
		{
			// Check to see if it's at the top prior to editing
			if (treeACL_View.SelectedNode.Parent == null && ACLType != typeof(ProtocolACL)) {
				Form NewDialog;

				// Same split as the double-click handler, except that the domain node is not
				// expanded first.
				NewDialog = new FormACLDomain(treeACL_View.SelectedNode.Text, (int)clsAccess_Control[treeACL_View.SelectedNode.Index].PageMode);
				NewDialog.ShowDialog(this);
			} else {
				// Start the label editing
				treeACL_View.LabelEdit = true;
				treeACL_View.SelectedNode.BeginEdit();
			}
		}

		// comboAccess_Type_SelectedIndexChanged
		//
		// Updates the AccessType of the ACL object.

		private void comboAccess_Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Update the ACL if a change was made
			if ((int)clsAccess_Control.ListMode != comboAccess_Type.SelectedIndex) {
				// The combo index is cast straight to ACLModes, so item order must match the enum
				// values.
				clsAccess_Control.ListMode = (ACLModes)comboAccess_Type.SelectedIndex;
				ACL_Dirty = true;
			}

			// Index 0 disables the tree and clears the selection. AfterSelect is called directly
			// so the buttons match the new state.
			if (comboAccess_Type.SelectedIndex == 0) {
				treeACL_View.Enabled = false;
				treeACL_View.SelectedNode = null;
				treeACL_View_AfterSelect(null, null);
				btnAdd_Domain.Enabled = false;
				btnBlockMsgs.Enabled = false;
			} else {
				treeACL_View.Enabled = true;
				// Re-enabling selects the first domain, if there is one, before the buttons are
				// recomputed.
				if (treeACL_View.Nodes.Count > 0) treeACL_View.SelectedNode = treeACL_View.Nodes[0];
				treeACL_View_AfterSelect(null, null);
				btnAdd_Domain.Enabled = true;
				btnBlockMsgs.Enabled = true;
			}
		}

		// btnCancel_Click
		//
		// Closes the form, discarding changes.

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Only the flag is reset before closing. Edits already written to clsAccess_Control
			// stay in that object.
			ACL_Dirty = false;
			Close();
		}

		// btnOK_Click
		//
		// Closes the form, keeping any changes.

		private void btnOK_Click(object sender, EventArgs e)
		{
			// SaveMessages returns a text listing invalid items. Any non-empty result shows that
			// text and keeps the form open.
			if (frmACLMsgs != null) {
				string InvalidMsgs = frmACLMsgs.SaveMessages();
				if (InvalidMsgs.Length > 0) {
					MessageBox.Show("The following items have invalid settings:\r\n" + InvalidMsgs, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			if (frmACLMsgs2 != null) {
				string InvalidMsgs = frmACLMsgs2.SaveMessages();
				if (InvalidMsgs.Length > 0) {
					MessageBox.Show("The following items have invalid settings:\r\n" + InvalidMsgs, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			Close();
		}

		// treeACL_View_AfterSelect
		//
		// Toggles buttons on and off based on the currently selected node.

		private void treeACL_View_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Toggle buttons
			if (treeACL_View.SelectedNode != null && comboAccess_Type.SelectedIndex != 0) {
				// Everything is enabled first, then Up is turned off at index 0 and Down at the
				// last sibling. For example, with three domains, selecting index 2 disables only
				// Down.
				btnAdd_Page.Enabled = true;
				btnAdd_Domain.Enabled = true;
				btnUp.Enabled = true;
				btnDown.Enabled = true;
				btnEdit.Enabled = true;
				btnSort.Enabled = true;
				btnDelete.Enabled = true;

				if (treeACL_View.SelectedNode.Index == 0) btnUp.Enabled = false;
				if (treeACL_View.SelectedNode.Parent == null) {
					if (treeACL_View.SelectedNode.Index == (treeACL_View.Nodes.Count - 1)) btnDown.Enabled = false;
				} else {
					if (treeACL_View.SelectedNode.Index == (treeACL_View.SelectedNode.Parent.Nodes.Count - 1)) btnDown.Enabled = false;
				}
			} else {
				// With no selection, or in mode 0, only Add Domain can be on, and only while the
				// mode is not 0.
				btnAdd_Page.Enabled = false;
				btnAdd_Domain.Enabled = (comboAccess_Type.SelectedIndex != 0);
				btnUp.Enabled = false;
				btnDown.Enabled = false;
				btnEdit.Enabled = false;
				btnSort.Enabled = false;
				btnDelete.Enabled = false;
			}
		}

		// btnAdd_Domain_Click
		//
		// Passes responsibility to the contextDomain_Click event handler.

		private void btnAdd_Domain_Click(object sender, EventArgs e)
		{
			// Forwards to the menu handler. sender and args are not used there.
			contextDomain_Click(null, null);
		}

		// btnDelete_Click
		//
		// Passes responsibility to the contextDelete_Click event handler.

		private void btnDelete_Click(object sender, EventArgs e)
		{
			contextDelete_Click(null, null);
		}

		// btnAdd_Page_Click
		//
		// Passes responsibility to the contextPage_Click event handler.

		private void btnAdd_Page_Click(object sender, EventArgs e)
		{
			contextPage_Click(null, null);
		}

		// btnEdit_Click
		//
		// Passes responsibility to the contextEdit_Click event handler.

		private void btnEdit_Click(object sender, EventArgs e)
		{
			contextEdit_Click(null, null);
		}

		// contextUp_Click
		//
		// Moves the currently selected item up in the list.

		private void contextUp_Click(object sender, EventArgs e)
		{
			// Moving item 2 up calls Swap(1, 2) on the list, then removes the same node object and
			// reinserts it at 1, so the list and tree swap together.
			TreeNode temp = treeACL_View.SelectedNode;
			int itemIndex = treeACL_View.SelectedNode.Index;

			if (itemIndex > 0) {
				if (treeACL_View.SelectedNode.Parent == null) {
					clsAccess_Control.Swap(itemIndex - 1, itemIndex);
					treeACL_View.SelectedNode.Remove();
					treeACL_View.Nodes.Insert(itemIndex - 1, temp);
					treeACL_View.SelectedNode = treeACL_View.Nodes[itemIndex - 1];
					ACL_Dirty = true;
				} else {
					// For a page, the swap is applied to the pages of the parent list entry.
					clsAccess_Control[treeACL_View.SelectedNode.Parent.Index].Swap(itemIndex - 1, itemIndex);
					ACL_Dirty = true;
					treeACL_View.SelectedNode.Remove();
					if (treeACL_View.SelectedNode.Parent == null) {
						treeACL_View.SelectedNode.Nodes.Insert(itemIndex - 1, temp);
						treeACL_View.SelectedNode = treeACL_View.SelectedNode.Nodes[itemIndex - 1];
					} else {
						treeACL_View.SelectedNode.Parent.Nodes.Insert(itemIndex - 1, temp);
						treeACL_View.SelectedNode = treeACL_View.SelectedNode.Parent.Nodes[itemIndex - 1];
					}
				}
			}
		}

		// btnUp_Click
		//
		// Passes responsibility to the contextUp_Click event handler.

		private void btnUp_Click(object sender, EventArgs e)
		{
			contextUp_Click(null, null);
		}

		// contextDown_Click
		//
		// Moves the currently selected item down in the list.

		private void contextDown_Click(object sender, EventArgs e)
		{
			TreeNode temp = treeACL_View.SelectedNode;
			int itemIndex = treeACL_View.SelectedNode.Index;
			int maxNodes;

			// maxNodes is the last sibling index. With four siblings it is 3, so an item already
			// at index 3 does not move.
			if (treeACL_View.SelectedNode.Parent == null) {
				maxNodes = treeACL_View.Nodes.Count - 1;
			} else {
				maxNodes = treeACL_View.SelectedNode.Parent.Nodes.Count - 1;
			}

			if (itemIndex < (maxNodes)) {
				if (treeACL_View.SelectedNode.Parent == null) {
					// Moving down mirrors moving up: Swap(i, i + 1) on the list, then the node is
					// reinserted at i + 1 and reselected.
					clsAccess_Control.Swap(itemIndex, itemIndex + 1);
					treeACL_View.SelectedNode.Remove();
					treeACL_View.Nodes.Insert(itemIndex + 1, temp);
					treeACL_View.SelectedNode = treeACL_View.Nodes[itemIndex + 1];
					ACL_Dirty = true;
				} else {
					clsAccess_Control[treeACL_View.SelectedNode.Parent.Index].Swap(itemIndex, itemIndex + 1);
					ACL_Dirty = true;
					treeACL_View.SelectedNode.Remove();
					if (treeACL_View.SelectedNode.Parent == null) {
						treeACL_View.SelectedNode.Nodes.Insert(itemIndex + 1, temp);
						treeACL_View.SelectedNode = treeACL_View.SelectedNode.Nodes[itemIndex + 1];
					} else {
						treeACL_View.SelectedNode.Parent.Nodes.Insert(itemIndex + 1, temp);
						treeACL_View.SelectedNode = treeACL_View.SelectedNode.Parent.Nodes[itemIndex + 1];
					}
				}
			}
		}

		// btnDown_Click
		//
		// Passes responsibility to the contextDown_Click event handler.

		private void btnDown_Click(object sender, EventArgs e)
		{
			contextDown_Click(null, null);
		}

		// btnSort_Click
		//
		// Sorts the ACL and reflects those changes in the control.

		private void btnSort_Click(object sender, EventArgs e)
		{
			// Sorts the domains, then each domain's pages. The tree is rebuilt because every node
			// index may now differ from the list. ACL_Dirty is set even if the order did not
			// change.
			clsAccess_Control.Sort();
			foreach (ACLDomain child in clsAccess_Control) {
				child.Sort();
			}
			Populate_Tree();

			if (treeACL_View.Nodes.Count > 0) treeACL_View.SelectedNode = treeACL_View.Nodes[0];
			treeACL_View_AfterSelect(null, null);

			ACL_Dirty = true;
		}

		// Populate_Tree
		//
		// Uses the data in the ACL to create the control data.

		private void Populate_Tree()
		{
			// Delete all entries
			while (treeACL_View.Nodes.Count > 0) {
				while (treeACL_View.Nodes[0].Nodes.Count > 0) treeACL_View.Nodes[0].Nodes[0].Remove();
				// Clears each domain's pages before removing the domain node, until the tree is
				// empty.
				treeACL_View.Nodes[0].Remove();
			}

			{
				int ACL_Mask;

				// Fill with new data
				for (int i = 0; i < clsAccess_Control.Count; i++) {
					// Domain node i is built from list entry i with image 0. Its pages use the
					// domain's PageMode as their image index.
					treeACL_View.Nodes.Add(new TreeNode(clsAccess_Control[i].DomainName, 0, 0));
					ACL_Mask = (int)clsAccess_Control[i].PageMode;
					for (int j = 0; j < clsAccess_Control[i].Count; j++) {
						treeACL_View.Nodes[i].Nodes.Add(new TreeNode(clsAccess_Control[i][j].PageName, ACL_Mask, ACL_Mask));
					}
				}
			}

			// Small lists, five domains or fewer, are expanded after each rebuild.
			if (treeACL_View.Nodes.Count <= 5) treeACL_View.ExpandAll();
		}

		// Refresh_Node
		//
		// Uses the data in the ACL to recreate the page entries for the node.

		private void Refresh_Node()
		{
			// Clear the node of pages
			if (treeACL_View.SelectedNode != null && treeACL_View.SelectedNode.Parent == null) {
				// Only for a selected domain node. Its page nodes are rebuilt from the list so
				// they carry the current PageMode image.
				while (treeACL_View.SelectedNode.Nodes.Count > 0) {
					treeACL_View.SelectedNode.Nodes[0].Remove();
				}

				int ACL_Mask;

				// Fill with new data
                for (int j = 0; j < clsAccess_Control[treeACL_View.SelectedNode.Index].Count; j++) {
                    ACL_Mask = (int)clsAccess_Control[treeACL_View.SelectedNode.Index].PageMode;
                    treeACL_View.SelectedNode.Nodes.Add(new TreeNode(clsAccess_Control[treeACL_View.SelectedNode.Index][j].PageName, ACL_Mask, ACL_Mask));
                }
			}
		}

		// contextHelp_Help_Click
		//
		// Calls the user help file and navigates to the appropriate topic.

		private void contextHelp_Help_Click(object sender, EventArgs e)
		{
			// Opens one fixed help topic, whatever the ACL type.
			FormMain.HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html#browseAccess");
		}

		// btnBlockMsgs_Click
		//
		// Allows the user to define the messages displayed when an
		//		unauthorized link is accessed.

		private void btnBlockMsgs_Click(object sender, EventArgs e)
		{
			// Load creates at most one of these two forms, so at most one dialog opens.
			if (frmACLMsgs != null) frmACLMsgs.ShowDialog(this);
			if (frmACLMsgs2 != null) frmACLMsgs2.ShowDialog(this);
		}

		/// <summary>
		/// Picks the help topic by the exact ACL type. Any other type opens nothing.
		/// </summary>
		private void lbHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (ACLType == typeof(ProtocolACL))
				FormMain.HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html#protocolACL");
			else if (ACLType == typeof(BrowserACL))
				FormMain.HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html#browseAccess");
			else if (ACLType == typeof(ScriptACL))
				FormMain.HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html#scriptAccess");
			else if (ACLType == typeof(InputACL))
				FormMain.HelpPageHelper.TryOpenHelpPage("ConfigExtDevicesTab.html#inputAccess");
		}
	}
}
