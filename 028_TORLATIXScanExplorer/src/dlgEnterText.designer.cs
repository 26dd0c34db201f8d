using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

using TORLATIX.ScanEx.Base.CS;


    namespace TORLATIX.ScanExplorer
    {
        [DesignerGenerated]
        internal partial class dlgEnterText : Form
        {
            // Form overrides dispose to clean up the component list.
            [DebuggerNonUserCode]
            protected override void Dispose(bool disposing)
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            // Required by the Windows Form Designer
            private IContainer components;

            [DebuggerStepThrough]
            private void InitializeComponent()
            {
                txtString = new TextBox();
                lblLabel = new Label();
                btnCancel = new Button();
                btnOK = new Button();
                SuspendLayout();
                txtString.Location = new Point(8, 48);
                txtString.Name = "txtString";
                txtString.Size = new Size(264, 20);
                txtString.TabIndex = 0;
                txtString.WordWrap = false;
                txtString.TextChanged += txtString_TextChanged;
                txtString.KeyDown += txtString_KeyDown;
                lblLabel.Location = new Point(8, 8);
                lblLabel.Name = "lblLabel";
                lblLabel.Size = new Size(264, 32);
                lblLabel.TabIndex = 3;
                lblLabel.Text = "Label1";
                lblLabel.TextAlign = ContentAlignment.BottomLeft;
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Image = My.Resources.Resources.not_ok;
                btnCancel.Location = new Point(60, 78);
                btnCancel.Name = "btnCancel";
                btnCancel.Size = new Size(74, 44);
                btnCancel.TabIndex = 10;
                btnOK.DialogResult = DialogResult.OK;
                btnOK.Image = My.Resources.Resources.ok;
                btnOK.Location = new Point(148, 78);
                btnOK.Name = "btnOK";
                btnOK.Size = new Size(74, 44);
                btnOK.TabIndex = 9;
                AutoScaleBaseSize = new Size(5, 13);
                ClientSize = new Size(282, 127);
                Controls.Add(btnCancel);
                Controls.Add(btnOK);
                Controls.Add(lblLabel);
                Controls.Add(txtString);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "dlgEnterText";
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                TopMost = true;
                ResumeLayout(false);
                PerformLayout();
            }
            internal TextBox txtString;
            internal Label lblLabel;
            internal Button btnCancel;
            internal Button btnOK;
        }
    }
