/*
 * Copies the main window's 3D viewport into a bitmap and writes it as a PNG file. The dialog
 * suggests a time-stamped name; OK renders the viewport, saves the file and closes the dialog,
 * while Cancel closes it without saving.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// Saves a picture of the main window's view, under the name given, as PNG into the project's
    /// picture folder (clsW3D.w3dPicPath, made when the project is loaded).
    /// </summary>
    internal class dlgPic : Form
    {
        private readonly frmMain m_oMain;

        internal Label lblName = new Label { Name = "lblName", Text = "Picture name:", Left = 12, Top = 15, Width = 90 };
        internal TextBox txtName = new TextBox { Name = "txtName", Left = 105, Top = 12, Width = 200 };
        internal Button btnOK = new Button { Name = "btnOK", Text = "OK", Left = 12, Top = 45 };
        internal Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 230, Top = 45, DialogResult = DialogResult.Cancel };

        internal dlgPic(frmMain main)
        {
            m_oMain = main;
            Name = "dlgPic";
            Text = "Picture";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 80);
            // The name is built from the current time down to the second, so captures taken in
            // different seconds get different names.
            txtName.Text = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            Controls.AddRange(new Control[] { lblName, txtName, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Only OK has a handler; Cancel closes the dialog through its DialogResult.
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var vpp = m_oMain.vpp;
            // The bitmap matches the viewport's size so the whole view is copied.
            using (var bmp = new Bitmap(vpp.Width, vpp.Height))
            {
                vpp.DrawToBitmap(bmp, new Rectangle(0, 0, vpp.Width, vpp.Height));
                bmp.Save(Path.Combine(clsW3D.w3dPicPath, txtName.Text + ".png"), ImageFormat.Png);
            }
            // Setting DialogResult closes the modal dialog. This line is reached only when the
            // save succeeds.
            DialogResult = DialogResult.OK;
        }
    }
}
