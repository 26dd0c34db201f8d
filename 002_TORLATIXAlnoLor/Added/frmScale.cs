using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// Asks for the real distance between the two points clicked on the plan, from which the plan
    /// scale is set (Dist; 0 when the text is no number).
    /// </summary>
    internal class frmScale : Form
    {
        internal Label lblDist = new Label { Name = "lblDist", Text = "Distance [m]:", Left = 12, Top = 15, Width = 90 };
        internal TextBox txtDist = new TextBox { Name = "txtDist", Left = 105, Top = 12, Width = 100 };
        internal Button btnOK = new Button { Name = "btnOK", Text = "OK", Left = 12, Top = 45, DialogResult = DialogResult.OK };
        internal Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 130, Top = 45, DialogResult = DialogResult.Cancel };

        internal frmScale()
        {
            Name = "frmScale";
            Text = "Scale";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(220, 80);
            Controls.AddRange(new Control[] { lblDist, txtDist, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal double Dist => clsNum.ToDbl(txtDist.Text);
    }
}
