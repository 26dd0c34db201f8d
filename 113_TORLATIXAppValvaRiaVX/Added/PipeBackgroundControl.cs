using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The background of the main window's empty document area, shown with the welcome tab: a
    /// pipe cross-section drawn on a light gradient. It is filled by the panel "pnlBackGround", which the settings' themes
    /// page (UI/ThemeControl) finds by name in the main window and gives the chosen background image; without one the
    /// panel shows the pipe.
    /// </summary>
    public class PipeBackgroundControl : UserControl
    {
        private readonly Panel pnlBackGround = new Panel { Name = "pnlBackGround", Dock = DockStyle.Fill };

        public PipeBackgroundControl()
        {
            DoubleBuffered = true;
            pnlBackGround.Paint += PaintPipe;
            pnlBackGround.Resize += (sender, e) => pnlBackGround.Invalidate();
            Controls.Add(pnlBackGround);
        }

        private void PaintPipe(object sender, PaintEventArgs e)
        {
            if (pnlBackGround.BackgroundImage != null)
                return;
            var area = pnlBackGround.ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
                return;

            using (var background = new LinearGradientBrush(area, Color.White, Color.FromArgb(220, 228, 236), LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(background, area);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int size = (int)(System.Math.Min(area.Width, area.Height) * 0.6);
            var pipe = new Rectangle(area.Left + (area.Width - size) / 2, area.Top + (area.Height - size) / 2, size, size);
            using (var wall = new Pen(Color.FromArgb(180, 190, 200), size / 12f))
                e.Graphics.DrawEllipse(wall, pipe);
            pipe.Inflate(-size / 6, -size / 6);
            using (var inner = new Pen(Color.FromArgb(200, 208, 216), size / 40f))
                e.Graphics.DrawEllipse(inner, pipe);
        }
    }
}
