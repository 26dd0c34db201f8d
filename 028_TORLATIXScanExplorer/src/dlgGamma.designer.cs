using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using TORLATIX.ScanEx.Base.CS;

    namespace TORLATIX.ScanExplorer
    {
        [DesignerGenerated()]
        internal partial class dlgGamma : Form
        {

            //Form overrides dispose to clean up the component list.
            [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            // Required by the Windows Form Designer
            private System.ComponentModel.IContainer components;

            [DebuggerStepThrough()]
        private void InitializeComponent()
            {
                gammaSlider = new TrackBar();
                strDarker = new Label();
                strBrighter = new Label();
                strGammaExp = new Label();
                btnSave = new Button();
                btnCancel = new Button();
                contrastSlider = new TrackBar();
                lblContrast = new Label();
                strCntr = new Label();
                ((System.ComponentModel.ISupportInitialize)gammaSlider).BeginInit();
                ((System.ComponentModel.ISupportInitialize)contrastSlider).BeginInit();
                SuspendLayout();
                gammaSlider.AutoSize = false;
                gammaSlider.LargeChange = 2;
                gammaSlider.Location = new System.Drawing.Point(7, 29);
                gammaSlider.Maximum = 25;
                gammaSlider.Name = "gammaSlider";
                gammaSlider.Size = new System.Drawing.Size(183, 32);
                gammaSlider.TabIndex = 0;
                gammaSlider.TickStyle = TickStyle.TopLeft;
                gammaSlider.Value = 12;
                gammaSlider.Scroll += Gamma_Scroll;
                strDarker.Location = new System.Drawing.Point(11, 8);
                strDarker.Name = "strDarker";
                strDarker.Size = new System.Drawing.Size(80, 16);
                strDarker.TabIndex = 1;
                strDarker.Text = "Darker";
                strBrighter.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
                strBrighter.Location = new System.Drawing.Point(112, 8);
                strBrighter.Name = "strBrighter";
                strBrighter.Size = new System.Drawing.Size(72, 16);
                strBrighter.TabIndex = 2;
                strBrighter.Text = "Brighter";
                strBrighter.TextAlign = System.Drawing.ContentAlignment.TopRight;
                strGammaExp.Location = new System.Drawing.Point(59, 8);
                strGammaExp.Name = "strGammaExp";
                strGammaExp.Size = new System.Drawing.Size(72, 16);
                strGammaExp.TabIndex = 3;
                strGammaExp.Text = "1.0";
                strGammaExp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                btnSave.Anchor = AnchorStyles.Bottom;
                btnSave.DialogResult = DialogResult.OK;
                btnSave.Image = My.Resources.Resources.ok;
                btnSave.Location = new System.Drawing.Point(189, 70);
                btnSave.Name = "btnSave";
                btnSave.Size = new System.Drawing.Size(75, 44);
                btnSave.TabIndex = 8;
                btnCancel.Anchor = AnchorStyles.Bottom;
                btnCancel.Image = My.Resources.Resources.not_ok;
                btnCancel.Location = new System.Drawing.Point(106, 70);
                btnCancel.Name = "btnCancel";
                btnCancel.Size = new System.Drawing.Size(75, 44);
                btnCancel.TabIndex = 11;
                btnCancel.Click += btnCancel_Click;
                contrastSlider.AutoSize = false;
                contrastSlider.LargeChange = 2;
                contrastSlider.Location = new System.Drawing.Point(182, 29);
                contrastSlider.Maximum = 30;
                contrastSlider.Minimum = 10;
                contrastSlider.Name = "contrastSlider";
                contrastSlider.Size = new System.Drawing.Size(183, 32);
                contrastSlider.TabIndex = 12;
                contrastSlider.TickStyle = TickStyle.TopLeft;
                contrastSlider.Value = 10;
                contrastSlider.Scroll += contrast_Scroll;
                lblContrast.Location = new System.Drawing.Point(196, 8);
                lblContrast.Name = "lblContrast";
                lblContrast.Size = new System.Drawing.Size(52, 16);
                lblContrast.TabIndex = 13;
                lblContrast.Text = "1.0";
                lblContrast.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                strCntr.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
                strCntr.Location = new System.Drawing.Point(254, 8);
                strCntr.Name = "strCntr";
                strCntr.Size = new System.Drawing.Size(105, 16);
                strCntr.TabIndex = 14;
                strCntr.Text = "More Contrast";
                strCntr.TextAlign = System.Drawing.ContentAlignment.TopRight;
                AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                ClientSize = new System.Drawing.Size(368, 120);
            Controls.Add((Control)strCntr);
            Controls.Add((Control)lblContrast);
            Controls.Add((Control)contrastSlider);
            Controls.Add((Control)btnCancel);
            Controls.Add((Control)btnSave);
            Controls.Add((Control)strGammaExp);
            Controls.Add((Control)strBrighter);
            Controls.Add((Control)strDarker);
            Controls.Add((Control)gammaSlider);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "dlgGamma";
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                Text = "Change Brightness and Contrast";
                ((System.ComponentModel.ISupportInitialize)gammaSlider).EndInit();
                ((System.ComponentModel.ISupportInitialize)contrastSlider).EndInit();
                ResumeLayout(false);
            }

            internal TrackBar gammaSlider;
            internal Label strDarker;
            internal Label strBrighter;
            internal Label strGammaExp;
            internal Button btnSave;
            internal TrackBar contrastSlider;
            internal Label lblContrast;
            internal Label strCntr;
            internal Button btnCancel;
        }
    }
