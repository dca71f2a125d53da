#region
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
#endregion
namespace System.Windows.Forms {
	/// <summary>
	/// A busy indicator: one highlighted item steps along a row of equal items, and one pass over
	/// the row takes about UpdateSpeed milliseconds.
	/// </summary>
	public class ActivityBar : UserControl {
		#region Members

		private BarItemStyles _BarItemType = BarItemStyles.Circle;
		private int _BarItemSize = 5;
		private int _BarItemSpacing = 5;
		private int _UpdateSpeed = 1000;
		private Border3DStyle _BorderStyle = Border3DStyle.Flat;
		private const int SIZE_INCR = 2;
		private int _BarItemCount = 0;
		private Timer tmrCycle;
		private System.ComponentModel.IContainer components = null;
		int currActiveItem = 0;

		#endregion
		#region Properties

		/// <summary>
		/// The appearance of the items in the ActivityBar.
		/// </summary>
		[Category("Appearance")]
		public BarItemStyles BarItemStyle {
			get {
				return this._BarItemType;
			}
			set {
				if (this._BarItemType == value)
					return;
				this._BarItemType = value;
				// Changing the style restarts the highlight at the first position.
				this.currActiveItem = 0;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The size (width and height) of each item in the ActivityBar.
		/// </summary>
		[Category("Appearance")]
		public Int32 BarItemSize {
			get {
				return this._BarItemSize;
			}
			set {
				if (this._BarItemSize == value)
					return;
				this._BarItemSize = value;
				this.currActiveItem = 0;
				this.RecalcCountAndInterval();
				this.Invalidate();
			}
		}

		/// <summary>
		/// The spacing between two items in the ActivityBar.
		/// </summary>
		[Category("Appearance")]
		public Int32 BarItemSpacing {
			get {
				return this._BarItemSpacing;
			}
			set {
				if (this._BarItemSpacing == value)
					return;
				this._BarItemSpacing = value;
				this.currActiveItem = 0;
				this.RecalcCountAndInterval();
				this.Invalidate();
			}
		}

		/// <summary>
		/// The amount of BarItems that the ActivityBar can display at this moment.
		/// </summary>
		public Int32 BarItemCount {
			get {
				return this._BarItemCount;
			}
		}

		/// <summary>
		/// The speed in which a complete cycle completes.
		/// </summary>
		[Category("Behavior")]
		public Int32 UpdateSpeed {
			get {
				return this._UpdateSpeed;
			}
			set {
				if (this._UpdateSpeed == value)
					return;
				this._UpdateSpeed = value;
				// Clearing the count makes the count differ from the fresh one, so the timer
				// interval is recomputed with the new speed even when the width is unchanged.
				this._BarItemCount = 0;
				this.RecalcCountAndInterval();
			}
		}

		/// <summary>
		/// The border style that will be applied onto the ActivityBar.
		/// </summary>
		[Category("Appearance")]
		public Border3DStyle BorderStyle {
			get {
				return this._BorderStyle;
			}
			set {
				if (this._BorderStyle == value)
					return;
				this._BorderStyle = value;
				this.Invalidate();
			}
		}

		#endregion
		#region Constructors

		public ActivityBar() {
			this.InitializeComponent();
			// Double buffering with all painting in WM_PAINT avoids flicker, since each tick
			// repaints parts of the control.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			// The timer starts with the full cycle time; the per-item interval is only set once
			// RecalcCountAndInterval runs, on resize or on a size or spacing change.
			this.tmrCycle.Interval = this._UpdateSpeed;
			this.tmrCycle.Enabled = this.Enabled;
		}

		#endregion
		#region Methods

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tmrCycle = new Timer(this.components);
			this.tmrCycle.Tick += new EventHandler(this.tmrCycle_Tick);
			this.Name = "ActivityBar";
			this.EnabledChanged += new EventHandler(this.ActivityBar_EnabledChanged);
			this.Resize += new EventHandler(this.ActivityBar_Resize);
			this.Paint += new PaintEventHandler(this.ActivityBar_Paint);
		}

		/// <summary>
		/// Calculate the position for the ItemIndex'th item
		/// </summary>
		/// <param name="ItemIndex">Index of item for which the Point will be calculated</param>
		/// <returns>A Point object. The Point provides the upperleft corner of the bounding rectangle of this item.</returns>
		Point CalcItemPos(int ItemIndex) {
			// Example with size 5 and spacing 5: index 2 gives x = 5*2 + 5*1 = 15. The y value
			// centres the item vertically: Height 20 gives 10 - 2 = 8.
			return new Point(
				_BarItemSpacing
					*ItemIndex
					+ _BarItemSize
						*(ItemIndex - 1)
				, this.Height / 2 - this._BarItemSize / 2);
		}

		/// <summary>
		/// Draw item onto the Graphics object.
		/// </summary>
		/// <param name="g">Targeted Graphics object onto which the item will be rendered.</param>
		/// <param name="itemstyle">Item appearance.</param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="size">Size of the item, width and height are equal.</param>
		void DrawItem(Graphics g, BarItemStyles itemstyle, int x, int y, int size) {
			SolidBrush s = new SolidBrush(this.ForeColor);

			// Any style other than Circle or Square draws nothing.
			switch(itemstyle) {
				case BarItemStyles.Circle:
					g.FillEllipse(s, x, y, size, size);
					break;
				case BarItemStyles.Square:
					g.FillRectangle(s, x, y, size, size);
					break;
			}
		}

		#endregion
		#region Event Handlers

		private void ActivityBar_Paint(object sender, PaintEventArgs e) {
			Graphics g = e.Graphics;
			ControlPaint.DrawBorder3D(g, this.ClientRectangle, this.BorderStyle);
			for (int i = 0; i < this._BarItemCount; i++) {
				Point p = this.CalcItemPos(i);
				if (i == currActiveItem) {
					// The active item grows by 2 pixels on every side, matching the box from
					// CalcItemRect.
					this.DrawItem(g, this._BarItemType, p.X - 2, p.Y - 2, this._BarItemSize + 4);
				} else {
					this.DrawItem(g, this._BarItemType, p.X, p.Y, this._BarItemSize);
				}
			}
		}

		private void ActivityBar_EnabledChanged(object sender, EventArgs e) {
			this.tmrCycle.Enabled = this.Enabled;
		}

		private void tmrCycle_Tick(object sender, EventArgs e) {
			int t = this.currActiveItem; //t for temporary value
			// The index runs from 1 to BarItemCount and then wraps back to 1.
			this.currActiveItem = t >= this._BarItemCount ? 1 : t + 1;//trick to allow acces to last item
			// Only the old and new item boxes are invalidated, not the whole control.
			this.Invalidate(this.CalcItemRect(t));
			this.Invalidate(this.CalcItemRect(this.currActiveItem));
		}

		/// <summary>
		/// Calculate the minimum rectangle that exactly surrounds the ItemIndex'th item.
		/// </summary>
		/// <param name="ItemIndex">Index of item for which the Rectangle will be calculated</param>
		/// <returns>A Rectangle object that contains the ItemIndex'th item.</returns>
		Rectangle CalcItemRect(int ItemIndex) {
			Point p = CalcItemPos(ItemIndex);
			// The box covers the enlarged active item, so it also covers the same item at normal
			// size.
			return new Rectangle(p.X - 2, p.Y - 2, this._BarItemSize + 4, this._BarItemSize + 4);
		}

		#endregion
		private void ActivityBar_Resize(object sender, EventArgs e) {
			this.RecalcCountAndInterval();
		}
		/// <summary>
		/// Recalculate the amount of BarItems that can be displayed in the control and recalculate the speed of the switching to ensure a cycle takes the amount of time specified in <c>this.UpdateSpeed</c>.
		/// </summary>
		private void RecalcCountAndInterval() {
			int temp;
			if (this._BarItemSize > 0 && this._BarItemSpacing > 0) {
				// The division is already an integer division. Example: Width 100, size 5, spacing
				// 5 gives 95 / 10 = 9 items.
				temp = Convert.ToInt32(
					Math.Floor(
					(double)((this.Width - this._BarItemSpacing) / (
						this._BarItemSize
						+ this._BarItemSpacing)
					)));
			} else {
				// With a non-positive size or spacing, the count falls back to a single item.
				temp = 1;
			}
			// A count of zero or less leaves the previous count and interval in place.
			if (temp != this._BarItemCount
				&& temp > 0) {
				// Example: 1000 ms over 9 items gives 111 ms per step. Shorter steps are raised to
				// 100 ms, so small speeds with many items take longer than UpdateSpeed per cycle.
				int TempInt = this._UpdateSpeed / temp;
				if (TempInt > 100) {
					this.tmrCycle.Interval = TempInt;
				} else {
					this.tmrCycle.Interval = 100;
				}
				this._BarItemCount = temp;
			}
		}
	}
}
