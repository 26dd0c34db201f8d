/*
 * Helpers for the Eyeshot viewport and a simple input box. Prompt shows a modal one-line text
 * prompt and adds extension methods that zoom a Model and redraw it. EyeShotThemeSetting holds
 * viewport appearance settings and copies them onto a Model; it also keeps label text and fill
 * colours that Apply does not set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Core3d;
using TORLATIX.ValvaRia.UI;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;
using Eyeshot = devDept.Eyeshot;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.UI.Theme;

namespace TORLATIX.App.AlnoLor.VX
{
    public static class Prompt
    {
        /// <summary>
        /// Returns the typed text when confirmed with the Ok button or Enter, through AcceptButton.
        /// Closing the window any other way returns "", so an empty entry and a cancel look the
        /// same to the caller.
        /// </summary>
        public static string ShowDialog(string text, string caption)
        {
            Form prompt = new Form()
            {
                ClientSize = new System.Drawing.Size(494, 83),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = caption,
                StartPosition = FormStartPosition.CenterScreen
            };

            try
            {

                Label label = new Label() 
                {
                    Left = 9,   
                    Top = 9,
                    Text = text,
                    AutoSize = true
                };

                TextBox textBox = new TextBox()
                {
                    Left = 12,
                    Top = 28,
                    Width = 400
                };

                Button confirmation = new Button()
                { 
                    Text = "Ok",
                    Left = 337,
                    Top = 54,
                    Width = 75,
                    DialogResult = DialogResult.OK
                };
                confirmation.Click += new EventHandler((object sender, EventArgs e) => { prompt.Close(); });

                // Layout is suspended while the controls are added, so it runs once afterwards.
                prompt.SuspendLayout();
                prompt.Controls.Add(textBox);
                prompt.Controls.Add(confirmation);
                prompt.Controls.Add(label);

                prompt.AcceptButton = confirmation;
                prompt.ShowInTaskbar = false;

                prompt.ResumeLayout(false);
                prompt.PerformLayout();

                // textBox.Text is read before the finally block disposes the form.
                return prompt.ShowDialog() == DialogResult.OK ? textBox.Text : "";
            }
            finally 
            {
                if (prompt != null)
                    ((System.IDisposable)prompt).Dispose();
            }
        }

        public static void ZoomToSelected(this Model viewer)
        {
            viewer.ZoomFit(true, 150);
            // The refresh is what makes the new view show at once.
            viewer.Refresh();
        }

        public static void ZoomToPoint(this Model viewer, Point3D anchorPoint)
        {
            // Keeps the camera's current rotation and centres the view on anchorPoint.
            viewer.SetView(viewer.Camera.Rotation, anchorPoint, 6.0, 1);
            viewer.Refresh();
        }
    }

    public class EyeShotThemeSetting
    {
        public ButtonSettings ButtonStyle { get; set; }
        public BackgroundSettings Background { get; set; }
        public devDept.Eyeshot.Grid Grid { get; set; }
        public ViewCubeIcon ViewCubeIcon { get; set; }
        public Color TextColor { get; set; }
        public Color FillColor { get; set; }

        public EyeShotThemeSetting()
        {
            this.TextColor = Color.Gold;
            // Defaults to gold text on dark blue fill. The fill's alpha is 128 of 255, so it is
            // about half transparent.
            this.FillColor = Color.FromArgb(128, Color.DarkBlue);
        }

        public void SwapLabelColors()
        {
            // After one call the text is half-transparent dark blue and the fill is gold. A second
            // call restores the original colours.
            var f = FillColor;
            FillColor = TextColor;
            TextColor = f;
        }

        public void Apply(Model viewportLayout)
        {
            // Only these four settings are copied; properties left unset are assigned as null.
            // Grids[0] replaces the viewport's first grid.
            viewportLayout.ButtonStyle = ButtonStyle;
            viewportLayout.ActiveViewport.Background = Background;
            viewportLayout.ActiveViewport.Grids[0] = Grid;
            viewportLayout.ActiveViewport.ViewCubeIcon = ViewCubeIcon;
        }
    }
}
