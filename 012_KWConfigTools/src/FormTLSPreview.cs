using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KW_ConfigTools {
   // This is a preview form for the Time Limit Per Session's timer.
   internal class FormTLSPreview : System.Windows.Forms.Form {
      private System.Drawing.Font tmrFont;
      private System.Drawing.Color tmrFColor;
      private System.Drawing.Color tmrBColor;

      private System.ComponentModel.IContainer components;

      // Controls.
      private System.Windows.Forms.Timer tmrOneSec;
      private System.Windows.Forms.PictureBox pbTmrImg;

      public FormTLSPreview(int width, int height, System.Drawing.Font font, System.Drawing.Color fontColor, System.Drawing.Color backColor) {
         tmrFont = font;
         tmrFColor = fontColor;
         tmrBColor = backColor;
         InitializeComponent();
         // This is set after InitializeComponent so that it replaces the designer's 385x306 size.
         this.ClientSize = new Size(width, height);
         // Fill the PictureBox with an empty image of the correct size.
         pbTmrImg.Image = new Bitmap(width, height);
      }

      /// <summary>
      /// Tag holds the remaining seconds as a boxed int, and the tick handler unboxes it. Drawing
      /// before the timer starts shows 00:00:05 at once.
      /// </summary>
      private void FormTLSPreview_Load(object sender, System.EventArgs e) {
         // Set to 5 seconds and show the window.
         this.Tag = 5;
         UpdateImg();
         tmrOneSec.Start();
      }

      // Update every second and close at the end.
      private void tmrOneSec_Tick(object sender, System.EventArgs e) {
         int seconds = (int)this.Tag;
         seconds--;
         this.Tag = seconds;
         UpdateImg();
         // Redrawing before closing lets 00:00:00 appear. The form closes after five ticks of 1000
         // ms.
         if (seconds <= 0) { this.Close(); }
      }

      // Redraw the image to show off the time remaining.
      private void UpdateImg() {
         int seconds = (int)this.Tag;
         // Draw the seconds onto the image box.
         using (Graphics g = Graphics.FromImage(pbTmrImg.Image)) {
            // For example, 5 gives "00:00:05" and 3725 gives "01:02:05".
            TimeSpan dispTime = TimeSpan.FromSeconds(seconds);
            string hours = dispTime.Hours <= 99 ? dispTime.Hours.ToString("D2") : "99";
            string mins = dispTime.Minutes <= 99 ? dispTime.Minutes.ToString("D2") : "99";
            string secs = dispTime.Seconds <= 99 ? dispTime.Seconds.ToString("D2") : "99";
            string timeString = hours + ":" + mins + ":" + secs;
            // Measure it for centering.
            SizeF strSize = g.MeasureString(timeString, tmrFont);
            // Draw text in center of image with background.
            PointF drawPoint = new PointF(pbTmrImg.Image.Width / 2f - strSize.Width / 2f, pbTmrImg.Image.Height / 2f - strSize.Height / 2f);
            // Clearing first erases the previous digits, since narrower text would leave parts of
            // them behind.
            g.Clear(tmrBColor);
            g.DrawString(timeString, tmrFont, new SolidBrush(tmrFColor), drawPoint);
            // Drawing into the Image does not repaint the PictureBox, so it is refreshed here.
            pbTmrImg.Refresh();
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         this.tmrOneSec = new System.Windows.Forms.Timer(this.components);
         this.pbTmrImg = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.pbTmrImg)).BeginInit();
         this.SuspendLayout();
         // 
         // tmrOneSec
         // 
         this.tmrOneSec.Interval = 1000;
         this.tmrOneSec.Tick += new System.EventHandler(this.tmrOneSec_Tick);
         // 
         // pbTmrImg
         // 
         this.pbTmrImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.pbTmrImg.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pbTmrImg.Location = new System.Drawing.Point(0, 0);
         this.pbTmrImg.Name = "pbTmrImg";
         this.pbTmrImg.Size = new System.Drawing.Size(385, 306);
         this.pbTmrImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
         this.pbTmrImg.TabIndex = 0;
         this.pbTmrImg.TabStop = false;
         // 
         // FormTLSPreview
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.ClientSize = new System.Drawing.Size(385, 306);
         this.Controls.Add(this.pbTmrImg);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Name = "FormTLSPreview";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Session Timer Preview";
         this.Load += new System.EventHandler(this.FormTLSPreview_Load);
         ((System.ComponentModel.ISupportInitialize)(this.pbTmrImg)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion
   }
}
