/*
 * A preferences dialog that copies settings from the prefs object given to its constructor into
 * its controls on load. It writes the controls back into that object only when OK is clicked.
 * Cancel closes the dialog through the designer-set DialogResult without any write-back. The
 * picture combo boxes store a list index, so the item order set in fillAutoPic is part of the
 * stored format.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
    internal class dlgPref : Form
    {

        /// <summary>
        /// Read by OnLoad and written by btnOK_Click; no other member touches it.
        /// </summary>
        private TORLATIX.ScanEx.Base.VB.clsPrefs _prefs;

        internal dlgPref(ref TORLATIX.ScanEx.Base.VB.clsPrefs prefs)
        {
            InitializeComponent();
            Icon = My.Resources.Resources.ScanEx;
            this._prefs = prefs;
        }

        #region Windows Form Designer generated code 

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components is object)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private IContainer components;

        internal Button btnCancel;
        internal Button btnOK;
        internal GroupBox grpMouseWheel;
        internal RadioButton radForeward;
        internal CheckBox chkTakeOverRateColor;
        internal CheckBox chkTakeOverRateString;
        /// <summary>
        /// Disabled and hidden, yet OnLoad still loads its two check boxes and btnOK_Click still
        /// saves them.
        /// </summary>
        internal GroupBox grpWCRate;
        internal RadioButton radBackwards;
        internal GroupBox grpBrightness;
        internal GroupBox grpFixHeight;
        internal Label lblSS;
        internal NumericUpDown numFV;
        internal NumericUpDown numSS;
        internal Label lblFV;
        internal GroupBox grpAutoPic;
        internal ComboBox cboAutoPic1;
        /// <summary>
        /// These four labels sit at x=409, past the 333-pixel-wide client area. fillAutoPic uses
        /// their Text as combo box entries, though str3Dview is never added.
        /// </summary>
        internal Label strPanoview;
        internal Label str3Dview;
        internal Label strFrontview;
        internal Label strSidescan;
        internal ComboBox cboAutoPic2;
        internal Label lblPic2From;
        internal Label lblPic1From;
        internal GroupBox grpInterpol;
        internal RadioButton radInterpolSlow;
        internal RadioButton radInterpolFast;
        internal GroupBox grpObsPropDialog;
        internal CheckBox chkShowObservationPropertyDialog;
        internal CheckBox chkCorrectBrightnessTogether;

        //Das folgende ist für den Windows Form-Designer erforderlich.
        //Es kann mit dem Windows Form-Designer modifiziert werden.
        //Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpMouseWheel = new System.Windows.Forms.GroupBox();
            this.radBackwards = new System.Windows.Forms.RadioButton();
            this.radForeward = new System.Windows.Forms.RadioButton();
            this.grpWCRate = new System.Windows.Forms.GroupBox();
            this.chkTakeOverRateColor = new System.Windows.Forms.CheckBox();
            this.chkTakeOverRateString = new System.Windows.Forms.CheckBox();
            this.grpBrightness = new System.Windows.Forms.GroupBox();
            this.chkCorrectBrightnessTogether = new System.Windows.Forms.CheckBox();
            this.grpFixHeight = new System.Windows.Forms.GroupBox();
            this.lblFV = new System.Windows.Forms.Label();
            this.lblSS = new System.Windows.Forms.Label();
            this.numFV = new System.Windows.Forms.NumericUpDown();
            this.numSS = new System.Windows.Forms.NumericUpDown();
            this.grpAutoPic = new System.Windows.Forms.GroupBox();
            this.cboAutoPic2 = new System.Windows.Forms.ComboBox();
            this.lblPic2From = new System.Windows.Forms.Label();
            this.lblPic1From = new System.Windows.Forms.Label();
            this.cboAutoPic1 = new System.Windows.Forms.ComboBox();
            this.strPanoview = new System.Windows.Forms.Label();
            this.str3Dview = new System.Windows.Forms.Label();
            this.strFrontview = new System.Windows.Forms.Label();
            this.strSidescan = new System.Windows.Forms.Label();
            this.grpInterpol = new System.Windows.Forms.GroupBox();
            this.radInterpolSlow = new System.Windows.Forms.RadioButton();
            this.radInterpolFast = new System.Windows.Forms.RadioButton();
            this.grpObsPropDialog = new System.Windows.Forms.GroupBox();
            this.chkShowObservationPropertyDialog = new System.Windows.Forms.CheckBox();
            this.grpMouseWheel.SuspendLayout();
            this.grpWCRate.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            this.grpFixHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numFV).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numSS).BeginInit();
            this.grpAutoPic.SuspendLayout();
            this.grpInterpol.SuspendLayout();
            this.grpObsPropDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::TORLATIX.ScanExplorer.My.Resources.Resources.not_ok;
            this.btnCancel.Location = new System.Drawing.Point(85, 403);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 44);
            this.btnCancel.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Image = global::TORLATIX.ScanExplorer.My.Resources.Resources.ok;
            this.btnOK.Location = new System.Drawing.Point(170, 403);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 44);
            this.btnOK.TabIndex = 5;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpMouseWheel
            // 
            this.grpMouseWheel.Controls.Add(this.radBackwards);
            this.grpMouseWheel.Controls.Add(this.radForeward);
            this.grpMouseWheel.Location = new System.Drawing.Point(8, 8);
            this.grpMouseWheel.Name = "grpMouseWheel";
            this.grpMouseWheel.Size = new System.Drawing.Size(317, 62);
            this.grpMouseWheel.TabIndex = 62;
            this.grpMouseWheel.TabStop = false;
            this.grpMouseWheel.Text = "Mouse Wheel Direction";
            // 
            // radBackwards
            // 
            this.radBackwards.AutoSize = true;
            this.radBackwards.Location = new System.Drawing.Point(8, 39);
            this.radBackwards.Name = "radBackwards";
            this.radBackwards.Size = new System.Drawing.Size(77, 17);
            this.radBackwards.TabIndex = 63;
            this.radBackwards.Text = "backwards";
            // 
            // radForeward
            // 
            this.radForeward.AutoSize = true;
            this.radForeward.Location = new System.Drawing.Point(8, 16);
            this.radForeward.Name = "radForeward";
            this.radForeward.Size = new System.Drawing.Size(66, 17);
            this.radForeward.TabIndex = 62;
            this.radForeward.Text = "foreward";
            // 
            // grpWCRate
            // 
            this.grpWCRate.Controls.Add(this.chkTakeOverRateColor);
            this.grpWCRate.Controls.Add(this.chkTakeOverRateString);
            this.grpWCRate.Enabled = false;
            this.grpWCRate.Location = new System.Drawing.Point(342, 8);
            this.grpWCRate.Name = "grpWCRate";
            this.grpWCRate.Size = new System.Drawing.Size(300, 66);
            this.grpWCRate.TabIndex = 64;
            this.grpWCRate.TabStop = false;
            this.grpWCRate.Text = "ValvaRia Rating";
            this.grpWCRate.Visible = false;
            // 
            // chkTakeOverRateColor
            // 
            this.chkTakeOverRateColor.AutoSize = true;
            this.chkTakeOverRateColor.Location = new System.Drawing.Point(8, 39);
            this.chkTakeOverRateColor.Name = "chkTakeOverRateColor";
            this.chkTakeOverRateColor.Size = new System.Drawing.Size(122, 17);
            this.chkTakeOverRateColor.TabIndex = 1;
            this.chkTakeOverRateColor.Text = "Take over rate color";
            // 
            // chkTakeOverRateString
            // 
            this.chkTakeOverRateString.AutoSize = true;
            this.chkTakeOverRateString.Location = new System.Drawing.Point(8, 16);
            this.chkTakeOverRateString.Name = "chkTakeOverRateString";
            this.chkTakeOverRateString.Size = new System.Drawing.Size(181, 17);
            this.chkTakeOverRateString.TabIndex = 0;
            this.chkTakeOverRateString.Text = "Take over rating as graphic layer";
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.chkCorrectBrightnessTogether);
            this.grpBrightness.Location = new System.Drawing.Point(8, 76);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(317, 42);
            this.grpBrightness.TabIndex = 67;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness correction";
            // 
            // chkCorrectBrightnessTogether
            // 
            this.chkCorrectBrightnessTogether.AutoSize = true;
            this.chkCorrectBrightnessTogether.Location = new System.Drawing.Point(8, 16);
            this.chkCorrectBrightnessTogether.Name = "chkCorrectBrightnessTogether";
            this.chkCorrectBrightnessTogether.Size = new System.Drawing.Size(134, 17);
            this.chkCorrectBrightnessTogether.TabIndex = 0;
            this.chkCorrectBrightnessTogether.Text = "In all windows together";
            // 
            // grpFixHeight
            // 
            this.grpFixHeight.Controls.Add(this.lblFV);
            this.grpFixHeight.Controls.Add(this.lblSS);
            this.grpFixHeight.Controls.Add(this.numFV);
            this.grpFixHeight.Controls.Add(this.numSS);
            this.grpFixHeight.Location = new System.Drawing.Point(8, 125);
            this.grpFixHeight.Name = "grpFixHeight";
            this.grpFixHeight.Size = new System.Drawing.Size(317, 74);
            this.grpFixHeight.TabIndex = 68;
            this.grpFixHeight.TabStop = false;
            this.grpFixHeight.Text = "Fix height for images copied to ValvaRia";
            // 
            // lblFV
            // 
            this.lblFV.AutoSize = true;
            this.lblFV.Location = new System.Drawing.Point(59, 47);
            this.lblFV.Name = "lblFV";
            this.lblFV.Size = new System.Drawing.Size(205, 13);
            this.lblFV.TabIndex = 4;
            this.lblFV.Text = "pixels for frontview images (0=unchanged)";
            // 
            // lblSS
            // 
            this.lblSS.AutoSize = true;
            this.lblSS.Location = new System.Drawing.Point(59, 22);
            this.lblSS.Name = "lblSS";
            this.lblSS.Size = new System.Drawing.Size(204, 13);
            this.lblSS.TabIndex = 3;
            this.lblSS.Text = "pixels for sidescan images (0=unchanged)";
            // 
            // numFV
            // 
            this.numFV.Location = new System.Drawing.Point(8, 45);
            this.numFV.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numFV.Name = "numFV";
            this.numFV.Size = new System.Drawing.Size(48, 20);
            this.numFV.TabIndex = 2;
            this.numFV.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // numSS
            // 
            this.numSS.Location = new System.Drawing.Point(8, 19);
            this.numSS.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numSS.Name = "numSS";
            this.numSS.Size = new System.Drawing.Size(48, 20);
            this.numSS.TabIndex = 1;
            this.numSS.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // grpAutoPic
            // 
            this.grpAutoPic.Controls.Add(this.cboAutoPic2);
            this.grpAutoPic.Controls.Add(this.lblPic2From);
            this.grpAutoPic.Controls.Add(this.lblPic1From);
            this.grpAutoPic.Controls.Add(this.cboAutoPic1);
            this.grpAutoPic.Location = new System.Drawing.Point(8, 205);
            this.grpAutoPic.Name = "grpAutoPic";
            this.grpAutoPic.Size = new System.Drawing.Size(317, 69);
            this.grpAutoPic.TabIndex = 69;
            this.grpAutoPic.TabStop = false;
            this.grpAutoPic.Text = "Automatic ValvaRia Pictures";
            // 
            // cboAutoPic2
            // 
            this.cboAutoPic2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAutoPic2.FormattingEnabled = true;
            this.cboAutoPic2.Location = new System.Drawing.Point(161, 42);
            this.cboAutoPic2.Name = "cboAutoPic2";
            this.cboAutoPic2.Size = new System.Drawing.Size(150, 21);
            this.cboAutoPic2.TabIndex = 3;
            // 
            // lblPic2From
            // 
            this.lblPic2From.Location = new System.Drawing.Point(5, 42);
            this.lblPic2From.Name = "lblPic2From";
            this.lblPic2From.Size = new System.Drawing.Size(156, 21);
            this.lblPic2From.TabIndex = 2;
            this.lblPic2From.Text = "For Picture 2 from:";
            this.lblPic2From.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPic1From
            // 
            this.lblPic1From.Location = new System.Drawing.Point(8, 19);
            this.lblPic1From.Name = "lblPic1From";
            this.lblPic1From.Size = new System.Drawing.Size(153, 21);
            this.lblPic1From.TabIndex = 1;
            this.lblPic1From.Text = "For Picture 1 from:";
            this.lblPic1From.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboAutoPic1
            // 
            this.cboAutoPic1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAutoPic1.FormattingEnabled = true;
            this.cboAutoPic1.Location = new System.Drawing.Point(161, 19);
            this.cboAutoPic1.Name = "cboAutoPic1";
            this.cboAutoPic1.Size = new System.Drawing.Size(150, 21);
            this.cboAutoPic1.TabIndex = 0;
            // 
            // strPanoview
            // 
            this.strPanoview.Location = new System.Drawing.Point(409, 113);
            this.strPanoview.Name = "strPanoview";
            this.strPanoview.Size = new System.Drawing.Size(192, 16);
            this.strPanoview.TabIndex = 73;
            this.strPanoview.Text = "Panoview";
            // 
            // str3Dview
            // 
            this.str3Dview.Location = new System.Drawing.Point(409, 129);
            this.str3Dview.Name = "str3Dview";
            this.str3Dview.Size = new System.Drawing.Size(192, 16);
            this.str3Dview.TabIndex = 72;
            this.str3Dview.Text = "3D-view";
            // 
            // strFrontview
            // 
            this.strFrontview.Location = new System.Drawing.Point(409, 97);
            this.strFrontview.Name = "strFrontview";
            this.strFrontview.Size = new System.Drawing.Size(192, 16);
            this.strFrontview.TabIndex = 71;
            this.strFrontview.Text = "Frontview";
            // 
            // strSidescan
            // 
            this.strSidescan.Location = new System.Drawing.Point(409, 81);
            this.strSidescan.Name = "strSidescan";
            this.strSidescan.Size = new System.Drawing.Size(192, 16);
            this.strSidescan.TabIndex = 70;
            this.strSidescan.Text = "Sidescan";
            // 
            // grpInterpol
            // 
            this.grpInterpol.Controls.Add(this.radInterpolSlow);
            this.grpInterpol.Controls.Add(this.radInterpolFast);
            this.grpInterpol.Location = new System.Drawing.Point(8, 280);
            this.grpInterpol.Name = "grpInterpol";
            this.grpInterpol.Size = new System.Drawing.Size(317, 62);
            this.grpInterpol.TabIndex = 64;
            this.grpInterpol.TabStop = false;
            this.grpInterpol.Text = "Image Interpolation Mode";
            // 
            // radInterpolSlow
            // 
            this.radInterpolSlow.AutoSize = true;
            this.radInterpolSlow.Location = new System.Drawing.Point(8, 38);
            this.radInterpolSlow.Name = "radInterpolSlow";
            this.radInterpolSlow.Size = new System.Drawing.Size(159, 17);
            this.radInterpolSlow.TabIndex = 63;
            this.radInterpolSlow.Text = "Bilinear Interpolation (slower)";
            // 
            // radInterpolFast
            // 
            this.radInterpolFast.AutoSize = true;
            this.radInterpolFast.Checked = true;
            this.radInterpolFast.Location = new System.Drawing.Point(8, 16);
            this.radInterpolFast.Name = "radInterpolFast";
            this.radInterpolFast.Size = new System.Drawing.Size(126, 17);
            this.radInterpolFast.TabIndex = 62;
            this.radInterpolFast.TabStop = true;
            this.radInterpolFast.Text = "No Interpolation (fast)";
            // 
            // grpObsPropDialog
            // 
            this.grpObsPropDialog.Controls.Add(this.chkShowObservationPropertyDialog);
            this.grpObsPropDialog.Location = new System.Drawing.Point(8, 351);
            this.grpObsPropDialog.Name = "grpObsPropDialog";
            this.grpObsPropDialog.Size = new System.Drawing.Size(317, 42);
            this.grpObsPropDialog.TabIndex = 68;
            this.grpObsPropDialog.TabStop = false;
            this.grpObsPropDialog.Text = "Observation Property Dialog";
            // 
            // chkShowObservationPropertyDialog
            // 
            this.chkShowObservationPropertyDialog.AutoSize = true;
            this.chkShowObservationPropertyDialog.Location = new System.Drawing.Point(8, 16);
            this.chkShowObservationPropertyDialog.Name = "chkShowObservationPropertyDialog";
            this.chkShowObservationPropertyDialog.Size = new System.Drawing.Size(53, 17);
            this.chkShowObservationPropertyDialog.TabIndex = 0;
            this.chkShowObservationPropertyDialog.Text = "Show";
            // 
            // dlgPref
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(333, 454);
            this.Controls.Add(this.grpObsPropDialog);
            this.Controls.Add(this.grpInterpol);
            this.Controls.Add(this.strPanoview);
            this.Controls.Add(this.str3Dview);
            this.Controls.Add(this.strFrontview);
            this.Controls.Add(this.strSidescan);
            this.Controls.Add(this.grpAutoPic);
            this.Controls.Add(this.grpFixHeight);
            this.Controls.Add(this.grpBrightness);
            this.Controls.Add(this.grpWCRate);
            this.Controls.Add(this.grpMouseWheel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgPref";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ScanExplorer Preferences";
            this.TopMost = true;
            this.grpMouseWheel.ResumeLayout(false);
            this.grpMouseWheel.PerformLayout();
            this.grpWCRate.ResumeLayout(false);
            this.grpWCRate.PerformLayout();
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            this.grpFixHeight.ResumeLayout(false);
            this.grpFixHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.numFV).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numSS).EndInit();
            this.grpAutoPic.ResumeLayout(false);
            this.grpInterpol.ResumeLayout(false);
            this.grpInterpol.PerformLayout();
            this.grpObsPropDialog.ResumeLayout(false);
            this.grpObsPropDialog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Any stored value other than 1 selects backwards. Saving writes 1 or -1, so a stored
            // 0 comes back as -1.
            radForeward.Checked = _prefs.iMouseWheelDir == 1;
            radBackwards.Checked = !radForeward.Checked;
            chkTakeOverRateString.Checked = _prefs.bWCTakesOverRate;
            chkTakeOverRateColor.Checked = _prefs.bWCTakesOverRateColor;
            chkCorrectBrightnessTogether.Checked = _prefs.bSetBrightnessTogether;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside 0..2000, e.g. a
            // stored 2500.
            numSS.Value = _prefs.iCopiedImageHeightSS;
            numFV.Value = _prefs.iCopiedImageHeightFV;
            // The items must exist before SelectedIndex is set. A stored index outside -1..3
            // throws ArgumentOutOfRangeException.
            fillAutoPic(cboAutoPic1);
            cboAutoPic1.SelectedIndex = _prefs.iAutoPic1Wnd;
            fillAutoPic(cboAutoPic2);
            cboAutoPic2.SelectedIndex = _prefs.iAutoPic2Wnd;
            radInterpolSlow.Checked = _prefs.bDoBilinearInterpol;
            radInterpolFast.Checked = !_prefs.bDoBilinearInterpol;
            chkShowObservationPropertyDialog.Checked = _prefs.bShowObservationPropertyDialog;
        }

        /// <summary>
        /// The entries are 0 "-", 1 Sidescan, 2 Frontview and 3 Panoview. The stored index means
        /// that position, so reordering these lines changes the meaning of saved settings.
        /// </summary>
        private void fillAutoPic(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add("-");
            comboBox.Items.Add(strSidescan.Text);
            comboBox.Items.Add(strFrontview.Text);
            comboBox.Items.Add(strPanoview.Text);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // IIf returns object, hence the conversion: forward gives 1 and backwards gives -1.
            _prefs.iMouseWheelDir = Conversions.ToInteger(Interaction.IIf(radForeward.Checked, 1, -1));
            _prefs.bWCTakesOverRate = chkTakeOverRateString.Checked;
            _prefs.bWCTakesOverRateColor = chkTakeOverRateColor.Checked;
            _prefs.bSetBrightnessTogether = chkCorrectBrightnessTogether.Checked;
            // DecimalPlaces is left at its default of 0, so the value is already whole and the
            // conversion loses nothing.
            _prefs.iCopiedImageHeightSS = Convert.ToInt32(numSS.Value);
            _prefs.iCopiedImageHeightFV = Convert.ToInt32(numFV.Value);
            _prefs.iAutoPic1Wnd = cboAutoPic1.SelectedIndex;
            _prefs.iAutoPic2Wnd = cboAutoPic2.SelectedIndex;
            _prefs.bDoBilinearInterpol = radInterpolSlow.Checked;
            _prefs.bShowObservationPropertyDialog = chkShowObservationPropertyDialog.Checked;
            // Setting DialogResult on a modal dialog already ends ShowDialog with OK.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
