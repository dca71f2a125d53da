/*
 * A fixed-size WinForms user control holds one group box whose caption serves as the control's
 * Text, for derived configuration controls to fill. InitializeComponent builds the 604x422 group
 * box and gives the control the same size. It wires both Resize and SizeChanged to a handler that
 * snaps the size back. The Dock, size-limit and default-size overrides all report or force that
 * same size. Each of the four overridable members throws NotImplementedException unless a derived
 * class overrides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools.AddonConfig
{
    /// <summary>
    /// User control shell for MgrSetting addon configuration.
    /// Provides boiler-plate code for deriving classes.
    /// </summary>
    public class ConfigurationControlBase : UserControl
    {
        #region User Control
        /// <summary>
        /// Hides Control.Text, so setting the title writes into the group box caption instead of
        /// the control's own text.
        /// </summary>
        public new string Text
        {
            get { return grpMain.Text; }
            set { grpMain.Text = value; }
        }

        public ConfigurationControlBase()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so grpMain already exists and the caption starts as
            // the Name set there, "ConfigurationControlBase", unless a derived constructor changes
            // it.
            Text = this.Name;

        } // end constructor

        /// <summary>
        /// Any resize request, for example a parent asking for 800x600, is reset to 604x422, and
        /// the size limits are pinned to that value again.
        /// </summary>
        private void ConfigurationControlBase_SizeChanged(object sender, EventArgs e)
        {
            this.Size = _defaultSize;
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;

        } // end event ConfigurationControlBase_SizeChanged

        protected override Size DefaultMaximumSize
        {
            get { return _defaultSize; }
        }

        protected override Size DefaultMinimumSize
        {
            get { return _defaultSize; }
        }

        protected override Size DefaultSize
        {
            get { return _defaultSize; }
        }

        /// <summary>
        /// Docking is refused because a docked control would be stretched to fill its parent.
        /// </summary>
        public override DockStyle Dock
        {
            get 
            { 
                return DockStyle.None; 
            }
            set 
            { 
                base.Dock = DockStyle.None; 
            }
        }

        public override Size MaximumSize
        {
            get 
            {
                return _defaultSize; 
            }
            set 
            { 
                base.MaximumSize = _defaultSize; 
            }
        }

        public override Size MinimumSize
        {
            get 
            {
                return _defaultSize;
            }
            set
            {
                base.MinimumSize = _defaultSize; 
            }
        }
        #endregion

        #region Overrideables
        /// <summary>
        /// ConfigDirty is an out parameter, so every override must assign it before returning.
        /// </summary>
        public virtual bool AcceptChanges(out bool ConfigDirty)
        {
            throw new NotImplementedException("'AcceptChanges' must be implemented by a derived class.");
        }

        public virtual bool CancelChanges()
        {
            throw new NotImplementedException("'CancelChanges' must be implemented by a derived class.");
        }

        public virtual Guid SettingsKey
        {
            get { throw new NotImplementedException("'SettingsKey' must be implemented by a derived class."); }
        }

        public virtual void PopulateFields()
        {
            throw new NotImplementedException("'PopulateFields' must be implemented by a derived class.");
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.grpMain = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // grpMain
            // 
            this.grpMain.Font = new System.Drawing.Font("Arial", 16F);
            this.grpMain.Location = new System.Drawing.Point(0, 0);
            this.grpMain.MaximumSize = new System.Drawing.Size(604, 422);
            this.grpMain.MinimumSize = new System.Drawing.Size(604, 422);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new System.Drawing.Size(604, 422);
            this.grpMain.TabIndex = 0;
            this.grpMain.TabStop = false;
            // 
            // ConfigurationControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpMain);
            this.MaximumSize = new System.Drawing.Size(604, 422);
            this.MinimumSize = new System.Drawing.Size(604, 422);
            this.Name = "ConfigurationControlBase";
            this.Size = new System.Drawing.Size(604, 422);
            this.Resize += new System.EventHandler(this.ConfigurationControlBase_SizeChanged);
            this.SizeChanged += new System.EventHandler(this.ConfigurationControlBase_SizeChanged);
            this.ResumeLayout(false);
        }
        #endregion

        protected System.Windows.Forms.GroupBox grpMain;
        /// <summary>
        /// Shared by every size override and the resize handler, and it matches the literal sizes
        /// in InitializeComponent.
        /// </summary>
        private static readonly Size _defaultSize = new Size(604, 422);
        private IContainer components;
    }
}
