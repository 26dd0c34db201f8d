using System.Windows.Forms;

namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// The observation picture window: shows the one or two pictures of the observation at the
    /// crawler (Pic1, Pic2) side by side, with the observation text as its title.
    /// </summary>
    internal class frmPic : Form
    {
        internal PictureBox Pic1 = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
        internal PictureBox Pic2 = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };

        internal frmPic()
        {
            ShowInTaskbar = false;
            Controls.Add(Pic1);
            Controls.Add(Pic2);
            Resize += (sender, e) => SetPictureSize();
        }

        /// <summary>Shares the window's width between the pictures that are shown.</summary>
        internal void SetPictureSize()
        {
            var shown = Pic2.Visible ? 2 : 1;
            int width = ClientSize.Width / shown;
            Pic1.SetBounds(0, 0, width, ClientSize.Height);
            Pic2.SetBounds(Pic1.Visible ? width : 0, 0, width, ClientSize.Height);
        }
    }
}
