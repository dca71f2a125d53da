/*
 * A user control that shows a checked list whose item i mirrors bit i of a 64-bit value held in a
 * BitField. Assigning BitFieldValue replaces the BitField, re-checks the items and raises
 * BitFieldValueChanged if the value differs. Ticking an item goes through the ItemCheck handler,
 * which derives the new value with BitField.SetBitState and assigns it back. The context menu
 * checks or unchecks all items through that same path, and two resize handlers keep the control
 * and its list the same size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace System
{
	/// <summary>
	/// A list of checkboxes bound to the bits of a 64-bit value.
	/// </summary>
	public class BitFieldCheckGroup : System.Windows.Forms.UserControl
	{
		public delegate void DefaultEventHandler( object sender, EventArgs e );
		private DefaultEventHandler bitFieldValueChanged = null;
		public event DefaultEventHandler BitFieldValueChanged
		{
			// The Synchronized attribute locks the instance during add and remove, so concurrent
			// subscribers cannot lose each other's handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{ bitFieldValueChanged = (DefaultEventHandler)Delegate.Combine( bitFieldValueChanged, value ); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{ bitFieldValueChanged = (DefaultEventHandler)Delegate.Remove( bitFieldValueChanged, value ); }
		}
		private BitField _bitField = null;
		private System.Windows.Forms.CheckedListBox BitFieldList;
		private System.Windows.Forms.ContextMenu cmCheckList;
		private System.Windows.Forms.MenuItem cmiSelectAll;
		private System.Windows.Forms.MenuItem cmiDeselectAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BitFieldCheckGroup()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Gives _bitField a value before the getter or ItemCheck can dereference it.
			BitFieldValue = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.BitFieldList = new System.Windows.Forms.CheckedListBox();
			this.cmCheckList = new System.Windows.Forms.ContextMenu();
			this.cmiSelectAll = new System.Windows.Forms.MenuItem();
			this.cmiDeselectAll = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// BitFieldList
			// 
			this.BitFieldList.CheckOnClick = true;
			this.BitFieldList.ContextMenu = this.cmCheckList;
			this.BitFieldList.Location = new System.Drawing.Point(0, 0);
			this.BitFieldList.Name = "BitFieldList";
			this.BitFieldList.Size = new System.Drawing.Size(150, 139);
			this.BitFieldList.TabIndex = 0;
			this.BitFieldList.Resize += new System.EventHandler(this.BitFieldList_Resize);
			this.BitFieldList.SelectedIndexChanged += new System.EventHandler(this.BitFieldList_SelectedIndexChanged);
			this.BitFieldList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.BitFieldList_ItemCheck);
			// 
			// cmCheckList
			// 
			this.cmCheckList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.cmiSelectAll,
																						this.cmiDeselectAll});
			// 
			// cmiSelectAll
			// 
			this.cmiSelectAll.Index = 0;
			this.cmiSelectAll.Text = "Select All";
			this.cmiSelectAll.Click += new System.EventHandler(this.cmCheckList_Item_Click);
			// 
			// cmiDeselectAll
			// 
			this.cmiDeselectAll.Index = 1;
			this.cmiDeselectAll.Text = "Deselect All";
			this.cmiDeselectAll.Click += new System.EventHandler(this.cmCheckList_Item_Click);
			// 
			// BitFieldCheckGroup
			// 
			this.Controls.Add(this.BitFieldList);
			this.Name = "BitFieldCheckGroup";
			this.Size = new System.Drawing.Size(150, 139);
			this.Resize += new System.EventHandler(this.BitFieldCheckGroup_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Propertys
		public string[] ItemList
		{
			get
			{
				string[] items = new string[BitFieldList.Items.Count];
				for( int i = 0; i < BitFieldList.Items.Count; i++ )
				{
					items[i] = BitFieldList.Items[i].ToString();
				}
				return items;
			}
			set
			{
				BitFieldList.Items.Clear();
				BitFieldList.Items.AddRange( value );
				// Reassigning the current value re-applies its bits to the new items; because the
				// value is unchanged, no event is raised.
				BitFieldValue = BitFieldValue;
			}
		}
		public long BitFieldValue
		{
			get
			{
				return _bitField.Value;
			}
			set
			{
				bool raiseEvent = true;
				if( _bitField != null && _bitField.Value == value ) raiseEvent = false;

				// This must come before the loop: SetItemChecked raises ItemCheck, which then
				// finds the bit already matching and does not assign again.
				_bitField = new BitField( value );

				//Update the chekcboxes to reflect the new bitFields States
				for( int i = 0; i < 64 && i < BitFieldList.Items.Count; i++ )
				{
					// Only the first 64 items are synced; any later items keep whatever check
					// state they had.
					BitFieldList.SetItemChecked(i,_bitField[i]);
				}

				if( raiseEvent && bitFieldValueChanged != null ) bitFieldValueChanged( this, new EventArgs() );
			}
		}
		public bool MultiColumn
		{
			get
			{
				return BitFieldList.MultiColumn;
			}
			set
			{
				BitFieldList.MultiColumn = value;
			}
		}
		public bool IntegralHeight
		{
			get
			{
				return BitFieldList.IntegralHeight;
			}
			set
			{
				BitFieldList.IntegralHeight = value;
			}
		}
		public int ColumnWidth
		{
			get
			{
				return BitFieldList.ColumnWidth;
			}
			set
			{
				BitFieldList.ColumnWidth = value;
			}
		}
		#endregion

		#region inherited Methods Events
		private void BitFieldList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			long newBitField = BitField.SetBitState( _bitField.Value, e.Index, e.NewValue == CheckState.Checked );

			// Assigning only on a real change stops the re-entry that SetItemChecked in the setter
			// would otherwise cause.
			if( _bitField.Value != newBitField ) BitFieldValue = newBitField;
		}

		private void BitFieldCheckGroup_Resize(object sender, EventArgs e)
		{
			// This handler and BitFieldList_Resize set each other's size; the loop ends once both
			// sizes are equal.
			BitFieldList.Size = this.Size;
		}
		private void BitFieldList_SelectedIndexChanged(object sender, EventArgs e)
		{
			BitFieldList.SelectedIndex = -1;
		}

		private void BitFieldList_Resize(object sender, EventArgs e)
		{
			this.Size = BitFieldList.Size;
		}
		#endregion

		private void cmCheckList_Item_Click(object sender, EventArgs e)
		{
			bool isChecked;
			if( sender == cmiSelectAll ) isChecked = true;
			else if( sender == cmiDeselectAll ) isChecked = false;
			else return;

			// Each changed item raises ItemCheck, so the value updates one bit at a time and the
			// event can fire once per changed bit.
			for( int i = 0; i < 64 && i < BitFieldList.Items.Count; i++ )
			{
				BitFieldList.SetItemChecked(i,isChecked);
			}
		}
	}
}
