/*
 * Provides a two-list control for choosing which keys are blocked: keys on the left are allowed,
 * keys on the right are blocked, and the buttons between them move keys across. Keys holds one
 * KeyboardKey per KeyboardKeys enum member. The list boxes hold those same objects, so moving an
 * item and flipping its IsBlocked flag changes the state that the string indexer reads and writes.
 * PopulateLists rebuilds both lists from Keys at construction, on Load and after every indexer
 * write, and it applies the CtrlAltDel and Shift special cases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    internal class KWKbdHook : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Only PopulateLists reads this flag. Setting it does not refresh the lists until the next
        /// PopulateLists call, which happens on Load or on an indexer write.
        /// </summary>
        private bool _CtrlAltDelDisabled;

        private List<KeyboardKey> Keys;
        private System.Windows.Forms.Label lblAllowedKeys;
        private System.Windows.Forms.ListBox lstBlock;
        private System.Windows.Forms.ListBox lstAllow;
        private System.Windows.Forms.Label lblBlockedKeys;
        private System.Windows.Forms.Button btnBlockAll;
        private System.Windows.Forms.Button btnAllowAll;
        private System.Windows.Forms.Button btnAllow;
        private System.Windows.Forms.Button btnBlock;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public bool CtrlAltDelDisabled
        {
            get { return _CtrlAltDelDisabled; }
            set { _CtrlAltDelDisabled = value; }
        }

        /// <summary>
        /// Key names are enum member names. Spaces in the argument become underscores before
        /// matching, so "Block Backspace Nav Back" finds Block_Backspace_Nav_Back. Reading an
        /// unknown name throws KWConfigException, while writing one is silently ignored.
        /// </summary>
        internal bool this[string KeyName]
        {
            get
            {
                foreach (KeyboardKey key in Keys)
                {
                    if (key.KeyName == KeyName.Replace(" ", "_"))
                        return key.IsBlocked;
                }
                throw new KWConfigException("Invalid Key Name int KWKbdHook");
            }
            set
            {
                foreach (KeyboardKey key in Keys)
                {
                    if (key.KeyName == KeyName.Replace(" ", "_"))
                    {
                        key.IsBlocked = value;
                        // Rebuilds both lists so the changed key shows on its new side.
                        PopulateLists();
                        break;
                    }
                }
            }
        }

        internal KWKbdHook()
        {
            InitializeComponent();
            CtrlAltDelDisabled = false;
            Keys = new List<KeyboardKey>();
            // Each enum name becomes the KeyName and its StringValue text becomes the DisplayName.
            // The list is then sorted by DisplayName.
            foreach (string key in Enum.GetNames(typeof(KeyboardKeys)))
                Keys.Add(new KeyboardKey(key, StringEnum.GetStringValue((Enum)Enum.Parse(typeof(KeyboardKeys), key))));
            Keys.Sort(new KeyboardKey.KeyboardKeyCompare());
            PopulateLists();
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBlockedKeys = new System.Windows.Forms.Label();
            this.lblAllowedKeys = new System.Windows.Forms.Label();
            this.lstBlock = new System.Windows.Forms.ListBox();
            this.lstAllow = new System.Windows.Forms.ListBox();
            this.btnBlockAll = new System.Windows.Forms.Button();
            this.btnAllowAll = new System.Windows.Forms.Button();
            this.btnAllow = new System.Windows.Forms.Button();
            this.btnBlock = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblBlockedKeys
            // 
            this.lblBlockedKeys.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblBlockedKeys.Location = new System.Drawing.Point(328, 0);
            this.lblBlockedKeys.Name = "lblBlockedKeys";
            this.lblBlockedKeys.Size = new System.Drawing.Size(96, 16);
            this.lblBlockedKeys.TabIndex = 44;
            this.lblBlockedKeys.Text = "Blocked Keys:";
            // 
            // lblAllowedKeys
            // 
            this.lblAllowedKeys.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblAllowedKeys.Location = new System.Drawing.Point(0, 0);
            this.lblAllowedKeys.Name = "lblAllowedKeys";
            this.lblAllowedKeys.Size = new System.Drawing.Size(96, 16);
            this.lblAllowedKeys.TabIndex = 43;
            this.lblAllowedKeys.Text = "Allowed Keys:";
            // 
            // lstBlock
            // 
            this.lstBlock.AllowDrop = true;
            this.lstBlock.Location = new System.Drawing.Point(328, 16);
            this.lstBlock.Name = "lstBlock";
            this.lstBlock.ScrollAlwaysVisible = true;
            this.lstBlock.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBlock.Size = new System.Drawing.Size(216, 147);
            this.lstBlock.Sorted = true;
            this.lstBlock.TabIndex = 42;
            // 
            // lstAllow
            // 
            this.lstAllow.AllowDrop = true;
            this.lstAllow.Location = new System.Drawing.Point(0, 16);
            this.lstAllow.Name = "lstAllow";
            this.lstAllow.ScrollAlwaysVisible = true;
            this.lstAllow.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAllow.Size = new System.Drawing.Size(216, 147);
            this.lstAllow.Sorted = true;
            this.lstAllow.TabIndex = 41;
            // 
            // btnBlockAll
            // 
            this.btnBlockAll.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnBlockAll.Location = new System.Drawing.Point(224, 120);
            this.btnBlockAll.Name = "btnBlockAll";
            this.btnBlockAll.Size = new System.Drawing.Size(96, 24);
            this.btnBlockAll.TabIndex = 40;
            this.btnBlockAll.Text = "Block All >>";
            this.btnBlockAll.Click += new System.EventHandler(this.btnBlockAll_Click);
            // 
            // btnAllowAll
            // 
            this.btnAllowAll.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnAllowAll.Location = new System.Drawing.Point(224, 88);
            this.btnAllowAll.Name = "btnAllowAll";
            this.btnAllowAll.Size = new System.Drawing.Size(96, 24);
            this.btnAllowAll.TabIndex = 39;
            this.btnAllowAll.Text = "<< Allow All";
            this.btnAllowAll.Click += new System.EventHandler(this.btnAllowAll_Click);
            // 
            // btnAllow
            // 
            this.btnAllow.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnAllow.Location = new System.Drawing.Point(224, 24);
            this.btnAllow.Name = "btnAllow";
            this.btnAllow.Size = new System.Drawing.Size(96, 24);
            this.btnAllow.TabIndex = 45;
            this.btnAllow.Text = "< Allow";
            this.btnAllow.Click += new System.EventHandler(this.btnAllow_Click);
            // 
            // btnBlock
            // 
            this.btnBlock.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnBlock.Location = new System.Drawing.Point(224, 56);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(96, 24);
            this.btnBlock.TabIndex = 46;
            this.btnBlock.Text = "Block >";
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // KWKbdHook
            // 
            this.Controls.Add(this.btnBlock);
            this.Controls.Add(this.btnAllow);
            this.Controls.Add(this.lblBlockedKeys);
            this.Controls.Add(this.lblAllowedKeys);
            this.Controls.Add(this.lstBlock);
            this.Controls.Add(this.lstAllow);
            this.Controls.Add(this.btnBlockAll);
            this.Controls.Add(this.btnAllowAll);
            this.Name = "KWKbdHook";
            this.Size = new System.Drawing.Size(544, 163);
            this.Load += new System.EventHandler(this.KWKbdHook_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void KWKbdHook_Load(object sender, System.EventArgs e)
        {
            // Repopulating on Load picks up a CtrlAltDelDisabled value set after construction.
            PopulateLists();
        }

        private void btnAllow_Click(object sender, System.EventArgs e)
        {
            updateKeyStates(lstBlock, lstAllow, false);
        }

        private void btnBlock_Click(object sender, System.EventArgs e)
        {
            updateKeyStates(lstAllow, lstBlock, true);
        }

        /// <summary>
        /// Moves every selected item from one list to the other and sets its blocked flag. Each
        /// pass takes the first selected item; removing it from 'from' also drops it from that
        /// list's selection, which ends the loop. The target's selection is cleared first so only
        /// the moved keys end up highlighted. Both lists are Sorted, so added keys land in
        /// display-name order.
        /// </summary>
        private void updateKeyStates(ListBox from, ListBox to, bool isBlocked)
        {
            to.SelectedItems.Clear();
            while (0 < from.SelectedItems.Count)
            {
                KeyboardKey key = from.SelectedItems[0] as KeyboardKey;
                key.IsBlocked = isBlocked;
                to.Items.Add(key);
                to.SelectedItems.Add(key);
                from.Items.Remove(key);
            }
        }

        private void btnAllowAll_Click(object sender, System.EventArgs e)
        {
            lstAllow.SelectedItems.Clear();
            // The loop only reads lstBlock.Items, and that list is cleared afterwards. Removing
            // items inside the foreach would change the collection being enumerated.
            foreach (KeyboardKey key in lstBlock.Items)
            {
                key.IsBlocked = false;
                lstAllow.Items.Add(key);
                lstAllow.SelectedItems.Add(key);
            }
            lstBlock.Items.Clear();
        }

        private void btnBlockAll_Click(object sender, System.EventArgs e)
        {
            lstBlock.SelectedItems.Clear();
            // As with Allow All, the source list is cleared only after the loop.
            foreach (KeyboardKey key in lstAllow.Items)
            {
                key.IsBlocked = true;
                lstBlock.Items.Add(key);
                lstBlock.SelectedItems.Add(key);
            }
            lstAllow.Items.Clear();
        }

        private void PopulateLists()
        {
            lstBlock.Items.Clear();
            lstAllow.Items.Clear();
            foreach (KeyboardKey key in Keys)
            {
                // When CtrlAltDelDisabled is set, CtrlAltDel is written back as not blocked, so
                // the indexer also reports it as allowed from then on.
                if (key.KeyName == "CtrlAltDel" && _CtrlAltDelDisabled)
                    key.IsBlocked = false;
                // Shift is shown only while blocked. An allowed Shift is left out of both lists,
                // so after a rebuild it cannot be picked for blocking from the Allowed list.
                if (key.KeyName == "Shift" && !key.IsBlocked)
                    continue;
                if (key.IsBlocked)
                    lstBlock.Items.Add(key);
                else
                    lstAllow.Items.Add(key);
            }
        }

        /// <summary>
        /// One selectable key. The ListBox shows ToString, which is the display name, and that text
        /// also sets the key's place in the sorted lists.
        /// </summary>
        private class KeyboardKey
        {
            private string _DisplayName;
            private string _KeyName;
            private bool _Blocked;

            internal bool IsBlocked
            {
                get { return _Blocked; }
                set { _Blocked = value; }
            }

            internal string DisplayName
            {
                get { return _DisplayName; }
            }

            internal string KeyName
            {
                get { return _KeyName; }
            }

            internal KeyboardKey(string Key_Name)
            {
                _Blocked = false;
                _DisplayName = Key_Name;
                _KeyName = Key_Name;
            }

            internal KeyboardKey(string Key_Name, bool Blocked)
            {
                _Blocked = Blocked;
                _DisplayName = Key_Name;
                _KeyName = Key_Name;
            }

            internal KeyboardKey(string Key_Name, string Display_Name)
            {
                _Blocked = false;
                _DisplayName = Display_Name;
                _KeyName = Key_Name;
            }

            internal KeyboardKey(string Key_Name, string Display_Name, bool Blocked)
            {
                _Blocked = Blocked;
                _DisplayName = Display_Name;
                _KeyName = Key_Name;
            }

            public override string ToString()
            {
                return _DisplayName;
            }

            /// <summary>
            /// Equality needs the exact KeyboardKey type and a matching blocked flag, display name
            /// and key name. A derived type never compares equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj.GetType() != typeof(KeyboardKey))
                    return false;
                if (((KeyboardKey)obj)._Blocked != _Blocked)
                    return false;
                if (((KeyboardKey)obj)._DisplayName != _DisplayName)
                    return false;
                if (((KeyboardKey)obj)._KeyName != _KeyName)
                    return false;
                return true;
            }

            /// <summary>
            /// Orders keys by DisplayName with string.Compare. A sortOrder of 1 reverses the order,
            /// and any other value falls back to normal order. The non-generic overload casts its
            /// arguments with as and defers to the typed one.
            /// </summary>
            internal class KeyboardKeyCompare : System.Collections.IComparer, System.Collections.Generic.IComparer<KeyboardKey>
            {
                private int intCompType;
                const int intNormalSort = 0;
                const int intReverseSort = 1;

                internal KeyboardKeyCompare()
                {
                    intCompType = intNormalSort;
                }

                internal KeyboardKeyCompare(int sortOrder)
                {
                    intCompType = sortOrder;
                }

                public int Compare(KeyboardKey x, KeyboardKey y)
                {
                    switch (intCompType)
                    {
                        case intNormalSort:
                            return string.Compare(x.DisplayName, y.DisplayName);
                        case intReverseSort:
                            return string.Compare(y.DisplayName, x.DisplayName);
                        default:
                            return string.Compare(x.DisplayName, y.DisplayName);
                    }
                }

                public int Compare(object x, object y)
                {
                    return Compare(x as KeyboardKey, y as KeyboardKey);
                }

            }

        }

        /// <summary>
        /// Member names are the KeyName values that the indexer and PopulateLists match against,
        /// such as CtrlAltDel and Shift. Each StringValue is the text shown in the lists. Renaming
        /// a member changes the name callers must pass and can break those special cases.
        /// </summary>
        private enum KeyboardKeys
        {
            [StringValue("Alt")]
            Alt,
            [StringValue("Arrow Down")]
            ArrowDown,
            [StringValue("Arrow Left")]
            ArrowLeft,
            [StringValue("Arrow Right")]
            ArrowRight,
            [StringValue("Arrow Up")]
            ArrowUp,
            [StringValue("Control")]
            Ctrl,
            [StringValue("Control + Alt + Delete")]
            CtrlAltDel,
            [StringValue("Delete")]
            Del,
            [StringValue("End")]
            End,
            [StringValue("F1")]
            F1,
            [StringValue("F2")]
            F2,
            [StringValue("F3")]
            F3,
            [StringValue("F4")]
            F4,
            [StringValue("F5")]
            F5,
            [StringValue("F6")]
            F6,
            [StringValue("F7")]
            F7,
            [StringValue("F8")]
            F8,
            [StringValue("F9")]
            F9,
            [StringValue("F10")]
            F10,
            [StringValue("F11")]
            F11,
            [StringValue("F12")]
            F12,
            [StringValue("Home")]
            Home,
            [StringValue("Insert")]
            Ins,
            [StringValue("Menu")]
            Menu,
            [StringValue("Page Down")]
            PageDown,
            [StringValue("Page Up")]
            PageUp,
            [StringValue("Pause")]
            Pause,
            [StringValue("Print Screen")]
            PrintSCR,
            [StringValue("Shift")]
            Shift,
            [StringValue("Windows Key")]
            Start,
            [StringValue("Tab")]
            Tab,
            [StringValue("Escape")]
            EscapeNew,
            [StringValue("Special App Keys")]
            AppKeys,
            [StringValue("Special Browser Keys")]
            BrowserKeys,
            [StringValue("Multimedia Keys")]
            MediaKeys,
            [StringValue("Backspace Navigation")]
            Block_Backspace_Nav_Back,
            [StringValue("Control+C / Control+V")]
            AllowControlCV,
            [StringValue("AltGr")]
            AllowAltGr
        }

    }
}
