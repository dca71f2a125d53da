/*
 * A modal dialog for editing tab appearance: two gradient colors and an angle each for background
 * and border, a font color and a font for active and inactive tabs, plus one tab height. The
 * values have no fields of their own; colors live in the ColorDialog components, angles and height
 * in NumericUpDown controls, and font face, size and weight as text in hidden labels. On load each
 * color button gets a swatch and every value is copied into its control's Tag. Cancel copies the
 * Tags back and OK just closes, so the edited values stay in the controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
    public partial class FormTabSettings : Form
    {
        #region Class Variable Section
        #endregion

        #region Constructor Section

        public FormTabSettings()
        {
            InitializeComponent();

            // The title is set after InitializeComponent, because the designer code assigns its
            // own Text and would overwrite this one.
            this.Text = SubMain.Display_Name + " Tab Settings";
        }

        #endregion

        #region Eventhandler Section

        /// <summary>
        /// Swatches are drawn from whatever colors the dialogs hold when the form loads, so colors
        /// assigned to the dialogs before showing the form appear here.
        /// </summary>
        private void FormTabSettings_Load(object sender, EventArgs e)
        {
            updateColorButton(btnTabActiveBg1, clrdiagTabActiveBg1.Color);
            updateColorButton(btnTabActiveBg2, clrdiagTabActiveBg2.Color);
            updateColorButton(btnTabActiveBdr1, clrdiagTabActiveBdr1.Color);
            updateColorButton(btnTabActiveBdr2, clrdiagTabActiveBdr2.Color);
            updateColorButton(btnTabActiveFntClr, clrdiagTabActiveFntClr.Color);
            updateColorButton(btnTabInactiveBg1, clrdiagTabInactiveBg1.Color);
            updateColorButton(btnTabInactiveBg2, clrdiagTabInactiveBg2.Color);
            updateColorButton(btnTabInactiveBdr1, clrdiagTabInactiveBdr1.Color);
            updateColorButton(btnTabInactiveBdr2, clrdiagTabInactiveBdr2.Color);
            updateColorButton(btnTabInactiveFntClr, clrdiagTabInactiveFntClr.Color);



            // This must stay at the end of Load: it snapshots the values present at open time, and
            // Cancel returns to exactly that state. restoreConfig unboxes these Tags, so it fails
            // with a null Tag if this has not run.
            backupConfig();
        }

        #region Button Event Handlers

        /// <summary>
        /// Draws a solid square of the given color as the button's image, which ImageAlign
        /// MiddleRight places beside the left-aligned text. An existing Bitmap on the button is
        /// reused and repainted; only the first call creates one.
        /// </summary>
        private void updateColorButton(Button b, Color c)
        {
            var imgBmp = b.Image as Bitmap;
            if (imgBmp == null)
            {
                // The square's side is the client height minus top and bottom margins and 6,
                // scaled by 0.95. With a 33-pixel client height and margins of 3, that is (33 - 3
                // - 3 - 6) * 0.95 = 19.95, which rounds to 20.
                int imgSz = (int)Math.Round(((double)b.ClientSize.Height - b.Margin.Top - b.Margin.Bottom - 6) * 0.95, 0);
                imgBmp = new Bitmap(imgSz, imgSz);
            }

            using (Graphics imgGfx = Graphics.FromImage(imgBmp))
            {
                var imgRect = new Rectangle(0, 0, imgBmp.Width, imgBmp.Height);
                using (var imgBrush = new SolidBrush(c))
                {
                    imgGfx.FillRectangle(imgBrush, imgRect);
                }
            }
            // The image is reassigned even when the same Bitmap was repainted in place, so the
            // button picks up the new pixels.
            b.Image = imgBmp;
        }

        /// <summary>
        /// Each control's Tag serves as the snapshot slot. Color and decimal are value types and
        /// are boxed as copies, and the label texts are immutable strings, so later edits cannot
        /// change a saved value.
        /// </summary>
        private void backupConfig()
        {
            clrdiagTabActiveBg1.Tag = clrdiagTabActiveBg1.Color;
            clrdiagTabActiveBg2.Tag = clrdiagTabActiveBg2.Color;
            numTabActiveBgAng.Tag = numTabActiveBgAng.Value;
            clrdiagTabActiveBdr1.Tag = clrdiagTabActiveBdr1.Color;
            clrdiagTabActiveBdr2.Tag = clrdiagTabActiveBdr2.Color;
            numTabActiveBdrAng.Tag = numTabActiveBdrAng.Value;
            clrdiagTabActiveFntClr.Tag = clrdiagTabActiveFntClr.Color;
            lblTabActiveFntFc.Tag = lblTabActiveFntFc.Text;
            lblTabActiveFntHt.Tag = lblTabActiveFntHt.Text;
            lblTabActiveFntWt.Tag = lblTabActiveFntWt.Text;

            clrdiagTabInactiveBg1.Tag = clrdiagTabInactiveBg1.Color;
            clrdiagTabInactiveBg2.Tag = clrdiagTabInactiveBg2.Color;
            numTabInactiveBgAng.Tag = numTabInactiveBgAng.Value;
            clrdiagTabInactiveBdr1.Tag = clrdiagTabInactiveBdr1.Color;
            clrdiagTabInactiveBdr2.Tag = clrdiagTabInactiveBdr2.Color;
            numTabInactiveBdrAng.Tag = numTabInactiveBdrAng.Value;
            clrdiagTabInactiveFntClr.Tag = clrdiagTabInactiveFntClr.Color;
            lblTabInactiveFntFc.Tag = lblTabInactiveFntFc.Text;
            lblTabInactiveFntHt.Tag = lblTabInactiveFntHt.Text;
            lblTabInactiveFntWt.Tag = lblTabInactiveFntWt.Text;

            numTabHeight.Tag = numTabHeight.Value;
        }

        /// <summary>
        /// The casts mirror the types stored by backupConfig, so the two methods must be changed
        /// together. The swatch images are not redrawn here; the form closes right after.
        /// </summary>
        private void restoreConfig()
        {
            clrdiagTabActiveBg1.Color = (Color)clrdiagTabActiveBg1.Tag;
            clrdiagTabActiveBg2.Color= (Color)clrdiagTabActiveBg2.Tag;
            numTabActiveBgAng.Value = (decimal)numTabActiveBgAng.Tag;
            clrdiagTabActiveBdr1.Color = (Color)clrdiagTabActiveBdr1.Tag;
            clrdiagTabActiveBdr2.Color= (Color)clrdiagTabActiveBdr2.Tag;
            numTabActiveBdrAng.Value = (decimal)numTabActiveBdrAng.Tag;
            clrdiagTabActiveFntClr.Color = (Color)clrdiagTabActiveFntClr.Tag;
            lblTabActiveFntFc.Text = (string)lblTabActiveFntFc.Tag;
            lblTabActiveFntHt.Text = (string)lblTabActiveFntHt.Tag;
            lblTabActiveFntWt.Text = (string)lblTabActiveFntWt.Tag;

            clrdiagTabInactiveBg1.Color = (Color)clrdiagTabInactiveBg1.Tag;
            clrdiagTabInactiveBg2.Color= (Color)clrdiagTabInactiveBg2.Tag;
            numTabInactiveBgAng.Value = (decimal)numTabInactiveBgAng.Tag;
            clrdiagTabInactiveBdr1.Color = (Color)clrdiagTabInactiveBdr1.Tag;
            clrdiagTabInactiveBdr2.Color= (Color)clrdiagTabInactiveBdr2.Tag;
            numTabInactiveBdrAng.Value = (decimal)numTabInactiveBdrAng.Tag;
            clrdiagTabInactiveFntClr.Color = (Color)clrdiagTabInactiveFntClr.Tag;
            lblTabInactiveFntFc.Text = (string)lblTabInactiveFntFc.Tag;
            lblTabInactiveFntHt.Text = (string)lblTabInactiveFntHt.Tag;
            lblTabInactiveFntWt.Text = (string)lblTabInactiveFntWt.Tag;

            numTabHeight.Value = (decimal)numTabHeight.Tag;
        }

        /// <summary>
        /// Restoring must happen before Close so the controls already hold the original values when
        /// the form goes away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            restoreConfig();
            this.Close();
        }

        /// <summary>
        /// Nothing is copied on OK; the values chosen in the dialogs and controls simply remain.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The dialog result is not checked. If the user cancels the color picker, the ColorDialog
        /// keeps its previous Color, so the swatch is redrawn unchanged.
        /// </summary>
        private void btnTabActiveBg1_Click(object sender, EventArgs e)
        {
            clrdiagTabActiveBg1.ShowDialog(this);
            updateColorButton(btnTabActiveBg1, clrdiagTabActiveBg1.Color);
        }

        private void btnTabActiveBg2_Click(object sender, EventArgs e)
        {
            clrdiagTabActiveBg2.ShowDialog(this);
            updateColorButton(btnTabActiveBg2, clrdiagTabActiveBg2.Color);
        }

        private void btnTabActiveBdr1_Click(object sender, EventArgs e)
        {
            clrdiagTabActiveBdr1.ShowDialog(this);
            updateColorButton(btnTabActiveBdr1, clrdiagTabActiveBdr1.Color);
        }

        private void btnTabActiveBdr2_Click(object sender, EventArgs e)
        {
            clrdiagTabActiveBdr2.ShowDialog(this);
            updateColorButton(btnTabActiveBdr2, clrdiagTabActiveBdr2.Color);
        }

        private void btnTabActiveFntClr_Click(object sender, EventArgs e)
        {
            clrdiagTabActiveFntClr.ShowDialog(this);
            updateColorButton(btnTabActiveFntClr, clrdiagTabActiveFntClr.Color);
        }

        /// <summary>
        /// The dialog is seeded from the hidden labels and its result is written back to them as
        /// family name, whole-number size and a weight of 400 or 700. The size and weight labels
        /// must hold numeric text, because these conversions run before the try block.
        /// </summary>
        private void btnTabActiveFont_Click(object sender, EventArgs e)
        {
            FontFamily fntFam;
            float fntSz;
            int fntWt;
            System.Drawing.FontStyle fs;

            fntFam = Utils.GetFontFamily(lblTabActiveFntFc.Text);
            fntSz = (float)Convert.ToDecimal(lblTabActiveFntHt.Text);
            fntWt = Convert.ToInt32(lblTabActiveFntWt.Text);

            fs = FontStyle.Regular;
            // Weights of 700 and above map to Bold, anything lower to Regular; for example 400
            // gives Regular and 700 gives Bold.
            if (fntWt < 700)
            {
                fs = FontStyle.Regular;
            }
            else
            {
                fs = FontStyle.Bold;
            }

            try
            {
                // A Bold request uses Bold if the family offers it, otherwise Bold | Italic if
                // that exists, otherwise the regular face.
                if (fs == FontStyle.Bold && fntFam.IsStyleAvailable(fs))
                {
                    this.fontSelect.Font = new Font(fntFam, fntSz, fs);
                }
                else if (fs == FontStyle.Bold && fntFam.IsStyleAvailable(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
                {
                    this.fontSelect.Font = new Font(fntFam, fntSz, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                }
                else
                {
                    this.fontSelect.Font = new Font(fntFam, fntSz);
                }
            }
            catch
            {
                //Invalid Font Family Name
                //Switch to default
                Utils.LogEvent("DormeRo Config Tool", "Invalid Font Settings encountered in FormTabSettings.btnTabActiveFont_Click().\r\nDefaulting to Sans Serif.", 1);
                // Any failure building the font falls back to the generic sans-serif family. With
                // the designer's default size text of "0", the Font constructor rejects the size
                // and this path uses size 10.
                this.fontSelect.Font = new Font(FontFamily.GenericSansSerif, fntSz > 0 ? fntSz : 10);
            }
            // The result is not checked, so on cancel the seeded font stays in fontSelect and is
            // written back to the labels, possibly with a rounded size.
            this.fontSelect.ShowDialog(this);

            lblTabActiveFntFc.Text = fontSelect.Font.FontFamily.Name;
            // decimal Math.Round rounds halves to even, so 10.5 becomes "10" and 11.5 becomes
            // "12".
            lblTabActiveFntHt.Text = ((int)Math.Round((decimal)fontSelect.Font.Size, 0)).ToString();
            // Any style that includes Bold, such as Bold | Italic, is stored as 700.
            if ((fontSelect.Font.Style & FontStyle.Bold) == FontStyle.Bold)
            {
                lblTabActiveFntWt.Text = "700";
            }
            else
            {
                lblTabActiveFntWt.Text = "400";
            }
        }

        

        /// <summary>
        /// The inactive-tab color handlers repeat the active-tab pattern on their own dialogs and
        /// buttons; a canceled picker leaves the color unchanged.
        /// </summary>
        private void btnTabInactiveBg1_Click(object sender, EventArgs e)
        {
            clrdiagTabInactiveBg1.ShowDialog(this);
            updateColorButton(btnTabInactiveBg1, clrdiagTabInactiveBg1.Color);
        }

        private void btnTabInactiveBg2_Click(object sender, EventArgs e)
        {
            clrdiagTabInactiveBg2.ShowDialog(this);
            updateColorButton(btnTabInactiveBg2, clrdiagTabInactiveBg2.Color);
        }

        private void btnTabInactiveBdr1_Click(object sender, EventArgs e)
        {
            clrdiagTabInactiveBdr1.ShowDialog(this);
            updateColorButton(btnTabInactiveBdr1, clrdiagTabInactiveBdr1.Color);
        }

        private void btnTabInactiveBdr2_Click(object sender, EventArgs e)
        {
            clrdiagTabInactiveBdr2.ShowDialog(this);
            updateColorButton(btnTabInactiveBdr2, clrdiagTabInactiveBdr2.Color);
        }

        private void btnTabInactiveFntClr_Click(object sender, EventArgs e)
        {
            clrdiagTabInactiveFntClr.ShowDialog(this);
            updateColorButton(btnTabInactiveFntClr, clrdiagTabInactiveFntClr.Color);
        }

        /// <summary>
        /// Same seeding and write-back as the active-tab font handler, but on the inactive labels.
        /// fontSelect is shared, so each handler reseeds it from its own labels and nothing carries
        /// over between the two groups.
        /// </summary>
        private void btnTabInactiveFont_Click(object sender, EventArgs e)
        {
            FontFamily fntFam;
            float fntSz;
            int fntWt;
            System.Drawing.FontStyle fs;

            fntFam = Utils.GetFontFamily(lblTabInactiveFntFc.Text);
            fntSz = (float)Convert.ToDecimal(lblTabInactiveFntHt.Text);
            fntWt = Convert.ToInt32(lblTabInactiveFntWt.Text);

            fs = FontStyle.Regular;
            if (fntWt < 700)
            {
                fs = FontStyle.Regular;
            }
            else
            {
                fs = FontStyle.Bold;
            }

            try
            {
                if (fs == FontStyle.Bold && fntFam.IsStyleAvailable(fs))
                {
                    this.fontSelect.Font = new Font(fntFam, fntSz, fs);
                }
                else if (fs == FontStyle.Bold && fntFam.IsStyleAvailable(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
                {
                    this.fontSelect.Font = new Font(fntFam, fntSz, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                }
                else
                {
                    this.fontSelect.Font = new Font(fntFam, fntSz);
                }
            }
            catch
            {
                //Invalid Font Family Name
                //Switch to default
                Utils.LogEvent("DormeRo Config Tool", "Invalid Font Settings encountered in FormTabSettings.btnTabInactiveFont_Click().\r\nDefaulting to Sans Serif.", 1);
                this.fontSelect.Font = new Font(FontFamily.GenericSansSerif, fntSz > 0 ? fntSz : 10);
            }
            this.fontSelect.ShowDialog(this);

            lblTabInactiveFntFc.Text = fontSelect.Font.FontFamily.Name;
            lblTabInactiveFntHt.Text = ((int)Math.Round((decimal)fontSelect.Font.Size, 0)).ToString();
            // As for the active tab, any style containing Bold, including Bold | Italic, is saved
            // as weight 700.
            if ((fontSelect.Font.Style & FontStyle.Bold) == FontStyle.Bold)
            {
                lblTabInactiveFntWt.Text = "700";
            }
            else
            {
                lblTabInactiveFntWt.Text = "400";
            }
        }
        #endregion

        #endregion

        #region Disposal Section

        /// <summary>
        /// The designer container is disposed only when one exists and only on an explicit dispose;
        /// the base call then disposes the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
