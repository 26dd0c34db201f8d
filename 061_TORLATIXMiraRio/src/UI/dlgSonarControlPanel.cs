/*
 * Two-way binding between a sonar object and this dialog's controls. On load, each drop-down is
 * filled with its allowed integers and set to the sonar's current value, or to the first entry if
 * that value isn't listed; the selection handlers then write the choice back to the sonar.
 * Trackbars and check boxes change the palette and image settings, and the sonar's PaletteRecalc
 * event pushes values back into those controls and redraws the palette strip. m_ReadingParameters
 * marks programmatic updates so that they don't start another palette recalculation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace TORLATIX.MiraRio.UI
{
    public partial class dlgSonarControlPanel : Form
    {


        #region Constructors and Destructors

        /// <summary>
        /// The sonar and the save-on-close flag are only stored here; nothing reads the sonar until
        /// the Load event.
        /// </summary>
        public dlgSonarControlPanel(SonarMarineETH sonar, bool saveSettingsOnClose)
        {
            InitializeComponent();

            m_Sonar = sonar;
            m_saveSettingsOnClose = saveSettingsOnClose;

        }

        #endregion

        #region Private Member
        private SonarMarineETH m_Sonar;
        /// <summary>
        /// True while controls are being set from code, in the PaletteRecalc handler and Set
        /// Defaults. Handlers check it to skip CalculatePalette, so a programmatic change neither
        /// recalculates once per control nor re-enters the recalculation.
        /// </summary>
        private bool m_ReadingParameters;
        private bool m_saveSettingsOnClose;
        #endregion 

        //#############################################################################
        //#############################################################################
        //#############################################################################
        //#############################################################################
        //Control Panel Callbacks

        private void dlgSonarControlPanel_Load(object sender, EventArgs e)
        {
            this.Text = "Sonar Control Panel";
            // The designer items are strings; they are replaced with boxed ints so that
            // Items.Contains and SelectedItem can match the sonar's int values.
            cboSectorAngle.Items.Clear();
            for (int i = 30; i <= 270; i += 30)
            {
                cboSectorAngle.Items.Add(i);
            }
            // Each selection below fires the matching SelectedIndexChanged handler, which writes
            // the value back to the sonar. If the sonar holds an unlisted value, for example a
            // range of 300, index 0 is selected and 125 is written to the sonar. Choosing the
            // sector angle here also rebuilds the centre angle list and draws the covered area.
            int degrees = m_Sonar.SectorAngle;
            if (cboSectorAngle.Items.Contains(degrees))
            {
                cboSectorAngle.SelectedItem = degrees;
            }
            else
            {
                cboSectorAngle.SelectedIndex = 0;
            }
            // The designer leaves the box checked, so if the sonar is already in sector mode no
            // CheckedChanged fires and both angle boxes stay enabled.
            chkSectorMode.Checked = m_Sonar.SectorMode;

            cboScanRange.Items.Clear();
            cboScanRange.Items.AddRange(new object[] { (int)125, (int)187, (int)250, (int)375, (int)500, (int)750, (int)1000, (int)1500, (int)2000, (int)3000, (int)4500, (int)6000 });
            int range = (int)m_Sonar.Range;
            if (cboScanRange.Items.Contains(range))
            {
                cboScanRange.SelectedItem = range;
            }
            else
            {
                cboScanRange.SelectedIndex = 0;
            }

            cboSamples.Items.Clear();
            cboSamples.Items.AddRange(new object[] { (int)200, (int)300, (int)400, (int)500, (int)600 });
            int samples = (int)m_Sonar.Samples;
            if (cboSamples.Items.Contains(samples))
            {
                cboSamples.SelectedItem = samples;
            }
            else
            {
                cboSamples.SelectedIndex = 0;
            }

            cboPulseWidth.Items.Clear();
            cboPulseWidth.Items.AddRange(new object[] { 2, 4, 8, 12, 16, 20 });
            int pulseWidth = m_Sonar.PulseWidth;
            if (cboPulseWidth.Items.Contains(pulseWidth))
            {
                cboPulseWidth.SelectedItem = pulseWidth;
            }
            else
            {
                cboPulseWidth.SelectedIndex = 0;
            }

            cboTxPower.Items.Clear();
            cboTxPower.Items.AddRange(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
            int txPower = m_Sonar.TxPower;
            if (cboTxPower.Items.Contains(txPower))
            {
                cboTxPower.SelectedItem = txPower;
            }
            else
            {
                cboTxPower.SelectedIndex = 0;
            }
            // Tx power stays visible but is locked for units that aren't of that model; its value
            // has still been written above.
            if (!m_Sonar.Is1512Unit)
                cboTxPower.Enabled = false;

            cboBkDistanceInterval.Items.Clear();
            cboBkDistanceInterval.Items.AddRange(new object[] { 0, 5, 10, 25, 50, 100, 200 });
            int distInterval = m_Sonar.BkDistInterval;
            if (cboBkDistanceInterval.Items.Contains(distInterval))
            {
                cboBkDistanceInterval.SelectedItem = distInterval;
            }
            else
            {
                cboBkDistanceInterval.SelectedIndex = 0;
            }

            cboBkTimeInterval.Items.Clear();
            cboBkTimeInterval.Items.AddRange(new object[] { 0, 200, 400, 600, 800, 1000, 2000, 4000, 6000 });
            int timeInterval = m_Sonar.BkTimeInterval;
            if (cboBkTimeInterval.Items.Contains(timeInterval))
            {
                cboBkTimeInterval.SelectedItem = timeInterval;
            }
            else
            {
                cboBkTimeInterval.SelectedIndex = 0;
            }

            chkLogCommandExecution.Checked = m_Sonar.LogCommandExecution;
            chkLogBackgroundScan.Checked = m_Sonar.LogBackgroundScan;

            chkMarkFirstScanLine.Checked = m_Sonar.MarkFirstScanLine;

            // The handler is attached before CalculatePalette, so a PaletteRecalc raised by that
            // call fills the trackbars and draws the palette.
            m_Sonar.PaletteRecalc += new SonarMarineETH.PaletteRecalcEvent(m_Sonar_PaletteRecalc);
            m_Sonar.CalculatePalette();              //make sure the palette is initiated

            // The menu item starts unchecked, so this removes the Advanced tab when the dialog
            // opens.
            SetExpertMode();
        }

        private void dlgSonarControlPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching stops the sonar from calling into this form's controls after the dialog
            // has closed.
            m_Sonar.PaletteRecalc -= m_Sonar_PaletteRecalc;

            if (m_saveSettingsOnClose)
            { m_Sonar.SaveSettings(); }
        }

        /// <summary>
        /// Text is the selected item's ToString(), so int.Parse gets back the same number; the
        /// other drop-down handlers below do the same.
        /// </summary>
        private void cboScanRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Sonar.Range = int.Parse(cboScanRange.Text);
        }

        private void cboSamples_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Sonar.Samples = int.Parse(cboSamples.Text);
        }

        private void cboPulseWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Sonar.PulseWidth = int.Parse(cboPulseWidth.Text);
        }

        private void cboTxPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Sonar.TxPower = int.Parse(cboTxPower.Text);
        }

        private void cboBkTimeInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Sonar.BkTimeInterval = int.Parse(cboBkTimeInterval.Text);
        }

        private void cboBkDistanceInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Sonar.BkDistInterval = int.Parse(cboBkDistanceInterval.Text);
        }

        /// <summary>
        /// Rebuilds the valid centre angles for the new coverage and selects a centre that keeps
        /// the whole sector within 0 to 360 degrees.
        /// </summary>
        private void cboSectorAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Sonar.SectorAngle = int.Parse(cboSectorAngle.Text);

            cboCentreAngle.Items.Clear();
            // Candidate centres run from 30 to 330 in steps of 30. A candidate is kept only if
            // centre minus half the sector is at least 0 and centre plus half is at most 360. For
            // a 270 sector, half is 135, which leaves 150, 180 and 210. For a 30 sector all eleven
            // candidates stay.
            for (int i = (int)360 / 12; i <= (360 - (int)360 / 12); i += (int)360 / 12)
            {
                if ((i - m_Sonar.SectorAngle / 2 >= 0) && (i + m_Sonar.SectorAngle / 2 <= 360))
                    cboCentreAngle.Items.Add(i);
            }
            // The list is never empty for listed coverages of 30 to 270, since at least 150, 180
            // and 210 survive. A stored centre outside the range is clamped to the nearest end,
            // for example 60 becomes 150 with a 270 sector.
            int minAngle = (int)cboCentreAngle.Items[0];
            int maxAngle = (int)cboCentreAngle.Items[cboCentreAngle.Items.Count - 1];
            if (m_Sonar.CentreAngle > maxAngle)
            {
                cboCentreAngle.SelectedItem = maxAngle;
            }
            else if (m_Sonar.CentreAngle < minAngle)
            {
                cboCentreAngle.SelectedItem = minAngle;
            }
            else
            {
                cboCentreAngle.SelectedItem = m_Sonar.CentreAngle;
            }
        }

        private void cboCentreAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each centre change, including the one forced by a new coverage, redraws the preview.
            m_Sonar.CentreAngle = int.Parse(cboCentreAngle.Text);
            DrawCoveredArea();
        }

        private void chkSectorMode_CheckedChanged(object sender, EventArgs e)
        {
            // The angle boxes are only editable in sector mode; their values stay in the sonar
            // either way.
            cboCentreAngle.Enabled = chkSectorMode.Checked;
            cboSectorAngle.Enabled = chkSectorMode.Checked;
            m_Sonar.SectorMode = chkSectorMode.Checked;
        }

        //##############################################################################
        //Image Parameter Tracker Callbacks
        private void trkImageParameter_Scroll(object sender, EventArgs e)
        {
            // TrackBar raises Scroll only for user movement, so Set Defaults calls this method
            // directly to apply a value it has set in code.
            if (sender == trkPaletteThreshold)
            {
                // Threshold must stay below the maximum. With the maximum at 100, dragging the
                // threshold to 120 pulls it back to 99.
                if (trkPaletteThreshold.Value >= trkPaletteMaxValue.Value)
                {
                    trkPaletteThreshold.Value = trkPaletteMaxValue.Value - 1;
                }
                lblPaletteThresholdValue.Text = trkPaletteThreshold.Value.ToString();
                m_Sonar.PaletteThreshold = trkPaletteThreshold.Value;
            }
            else if (sender == trkPaletteMaxValue)
            {
                // The maximum must stay above the threshold. With the threshold at 80, dragging
                // the maximum to 50 pushes it up to 81.
                if (trkPaletteMaxValue.Value <= trkPaletteThreshold.Value)
                {
                    trkPaletteMaxValue.Value = trkPaletteThreshold.Value + 1;
                }
                lblPaletteMaxValue.Text = trkPaletteMaxValue.Value.ToString();
                m_Sonar.PaletteMaxValue = trkPaletteMaxValue.Value;
            }
            else if (sender == trkPaletteColourStep)
            {
                lblPaletteColourStepValue.Text = trkPaletteColourStep.Value.ToString();
                m_Sonar.PaletteColourStep = trkPaletteColourStep.Value;
            }
            else if (sender == trkBlankingRadius)
            {
                lblBlankingRadiusValue.Text = trkBlankingRadius.Value.ToString();
                m_Sonar.BlankingRadius = trkBlankingRadius.Value;
            }
            // While defaults or sonar values are being applied, the recalculation is left to the
            // caller.
            if (!m_ReadingParameters) { m_Sonar.CalculatePalette(); }
        }
        private void trkImageParameter_MouseUp(object sender, MouseEventArgs e)
        {
            //do nothing
        }
        private void trkImageParameter_ValueChanged(object sender, EventArgs e)
        {
            //do nothing
        }

        //##############################################################################
        //Checkbox Callbacks
        private void chkPaletteGrey_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box writes its flag to the sonar and recalculates only when the change
            // came from the user.
            m_Sonar.PaletteGrey = chkPaletteGrey.Checked;
            if (!m_ReadingParameters) { m_Sonar.CalculatePalette(); }
        }
        private void chkDrawScale_CheckedChanged(object sender, EventArgs e)
        {
            m_Sonar.DrawScale = chkDrawScale.Checked;
            if (!m_ReadingParameters) { m_Sonar.CalculatePalette(); }
        }

        private void chkAutoRollCorrection_CheckedChanged(object sender, EventArgs e)
        {
            m_Sonar.AutoRollCorrection = chkAutoRollCorrection.Checked;
            if (!m_ReadingParameters) { m_Sonar.CalculatePalette(); }
        }

        //##############################################################################
        //Button Callbacks
        private void btnSetDefaults_Click(object sender, EventArgs e)
        {
            // The flag stays set through all the steps below so that the trackbar and check box
            // handlers only store values, and one CalculatePalette at the end applies them
            // together.
            m_ReadingParameters = true;
            // The threshold is reset to its minimum before the maximum, so the
            // threshold-below-maximum rule can't clamp either default.
            trkPaletteThreshold.Value = trkPaletteThreshold.Minimum;
            trkImageParameter_Scroll(trkPaletteThreshold, null);
            trkPaletteMaxValue.Value = trkPaletteMaxValue.Maximum;
            trkImageParameter_Scroll(trkPaletteMaxValue, null);
            trkPaletteColourStep.Value = trkPaletteColourStep.Minimum;
            trkImageParameter_Scroll(trkPaletteColourStep, null);
            // 35 matches the designer's starting value for this trackbar.
            trkBlankingRadius.Value = 35;
            trkImageParameter_Scroll(trkBlankingRadius, null);

            chkDrawScale.Checked = true;
            chkPaletteGrey.Checked = false;
            chkAutoRollCorrection.Checked = true;
            m_ReadingParameters = false;
            m_Sonar.CalculatePalette();
        }

        private void expertModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item toggles its own check mark, and that mark is what SetExpertMode reads.
            expertModeToolStripMenuItem.Checked = !expertModeToolStripMenuItem.Checked;
            SetExpertMode();
        }

        private void chkLogCommandExecution_CheckedChanged(object sender, EventArgs e)
        {
            m_Sonar.LogCommandExecution = chkLogCommandExecution.Checked;
        }

        private void chkLogBackgroundScan_CheckedChanged(object sender, EventArgs e)
        {
            m_Sonar.LogBackgroundScan = chkLogBackgroundScan.Checked;
        }

        private void chkMarkFirstScanLine_CheckedChanged(object sender, EventArgs e)
        {
            m_Sonar.MarkFirstScanLine = chkMarkFirstScanLine.Checked;
        }

        /// <summary>
        /// Copies the sonar's current palette settings into the controls, then redraws the palette
        /// strip. Setting TrackBar.Value doesn't raise Scroll, and the flag stops the check box
        /// handlers from calling CalculatePalette again from inside its own event.
        /// </summary>
        private void m_Sonar_PaletteRecalc()
        {
            m_ReadingParameters = true;
            // TrackBar.Value throws ArgumentOutOfRangeException for values outside its Minimum and
            // Maximum. Such an error is swallowed, and any controls after the failing line keep
            // their old values.
            try
            {
                trkPaletteThreshold.Value = m_Sonar.PaletteThreshold;
                lblPaletteThresholdValue.Text = trkPaletteThreshold.Value.ToString();

                trkPaletteMaxValue.Value = m_Sonar.PaletteMaxValue;
                lblPaletteMaxValue.Text = trkPaletteMaxValue.Value.ToString();

                trkPaletteColourStep.Value = m_Sonar.PaletteColourStep;
                lblPaletteColourStepValue.Text = trkPaletteColourStep.Value.ToString();

                trkBlankingRadius.Value = (int)m_Sonar.BlankingRadius;
                lblBlankingRadiusValue.Text = trkBlankingRadius.Value.ToString();

                chkPaletteGrey.Checked = m_Sonar.PaletteGrey;
                chkDrawScale.Checked = m_Sonar.DrawScale;
                chkAutoRollCorrection.Checked = m_Sonar.AutoRollCorrection;
            }
            catch
            {
                //do nothing
            }
            // Runs even after a caught error, so the strip always shows the sonar's current
            // palette.
            DrawPalette();

            m_ReadingParameters = false;
        }
        //##############################################################################

        private unsafe void DrawPalette()
        {
            // Shows the sonar's 256-colour palette as a vertical strip; the bitmap's pixels are
            // written only once and later calls just swap its palette.
            ColorPalette pal;
            if (picPalette.Image == null)
            {
                // An 8-bit indexed bitmap: each pixel is a palette index, so later colour changes
                // only need a new palette, not new pixels.
                Bitmap bmp = new Bitmap(50, 256, PixelFormat.Format8bppIndexed);
                int height = bmp.Height;
                int width = bmp.Width;
                int bytesPerPixel = 1;
                BitmapData bmd = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, bmp.PixelFormat);
                int stride = bmd.Stride;
                int i;
                int idx = 0;
                int rowidx = 0;
                byte* scan0 = (byte*)bmd.Scan0.ToPointer();
                // Row j holds index 255 - j, so the top row shows entry 255 and the bottom row
                // entry 0. Rows start at multiples of Stride, not Width, because each row is
                // padded to a 4-byte boundary, for example 52 bytes for 50 pixels.
                for (int j = 0; j < height; j++)
                {
                    idx = rowidx;
                    for (i = 0; i < width; i++)
                    {
                        scan0[idx] = (byte)(255 - j);
                        idx += bytesPerPixel;
                    }
                    rowidx += stride;
                }
                bmp.UnlockBits(bmd);

                picPalette.Image = bmp;
            }
            // Image.Palette returns a copy, so the edited palette must be assigned back before it
            // takes effect.
            pal = picPalette.Image.Palette;
            if (pal.Entries.Length != 0)
            {
                for (int i = 0; i < 256; i++)
                {
                    // m_Sonar.Palette is read for indices 0 to 255, so it must hold at least 256
                    // colours.
                    pal.Entries[i] = m_Sonar.Palette[i];
                }
                picPalette.Image.Palette = pal;
                picPalette.Refresh();
            }
        }

        private void DrawCoveredArea()
        {
            // Created once at the box's client size and reused on every redraw.
            if (picCoveredArea.Image == null)
                picCoveredArea.Image = new Bitmap(picCoveredArea.ClientSize.Width, picCoveredArea.ClientSize.Height);
            Image img = picCoveredArea.Image;

            Pen redPen = new Pen(Color.Gray, 2);
            int w, h;
            w = img.Width;
            h = img.Height;

            Graphics g = Graphics.FromImage(img);
            g.SmoothingMode = SmoothingMode.HighQuality;
            // The origin is moved to the centre, and the circle's bounds are 45% of the width and
            // height each way, filling 90% of the box.
            g.TranslateTransform(w / 2, h / 2);
            g.Clear(System.Drawing.SystemColors.Control);
            // GDI+ measures angles clockwise from the positive x axis, so subtracting 90 turns 0
            // into straight up. Centre 180 with coverage 90 gives a start of 180 - 45 - 90 = 45
            // and a sweep of 90, a wedge centred straight down.
            float angle = m_Sonar.CentreAngle - (float)m_Sonar.SectorAngle / 2 - 90;
            g.DrawEllipse(redPen, -0.45f * w, -0.45f * h, (0.45f * w) * 2, (0.45f * h)*2);
            g.FillPie(Brushes.Yellow, -0.45f * w, -0.45f * h, (0.45f * w) * 2, (0.45f * h)*2, angle, m_Sonar.SectorAngle);
            // A 2-degree blue wedge, drawn after the yellow sector so it stays on top, marks the
            // centre angle.
            g.FillPie(Brushes.Blue, -0.45f * w, -0.45f * h, (0.45f * w) * 2, (0.45f * h) * 2, m_Sonar.CentreAngle-1-90, 2);
            redPen.Dispose();
            g.Dispose();
            picCoveredArea.Refresh();
        }

        /// <summary>
        /// Adds or removes the Advanced tab to match the menu check; the Contains checks stop the
        /// tab from being added twice or removed when it is absent.
        /// </summary>
        private void SetExpertMode()
        {
            if (expertModeToolStripMenuItem.Checked)
            {
                if (!tabControl1.TabPages.Contains(tabAdvancedSettings))
                {
                    tabControl1.TabPages.Add(tabAdvancedSettings);
                }
            }
            else
            {
                if (tabControl1.TabPages.Contains(tabAdvancedSettings))
                {
                    tabControl1.TabPages.Remove(tabAdvancedSettings);
                }
            }
        }

    }
}
