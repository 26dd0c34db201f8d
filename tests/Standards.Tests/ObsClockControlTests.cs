using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Standards.UI;
using Xunit;

namespace Standards.Tests
{
    public class ObsClockControlTests
    {
        // The user has picked a start hour on the face (key 3); code then assigns the span 5 to 8,
        // which is what the clock must hold afterwards.
        [Fact]
        public void ClockSetAfterALoneStartHourHoldsTheAssignedSpan()
        {
            using (var face = new FaceFolder())
            using (var clock = new Clock())
            {
                clock.Show();
                clock.Press(Keys.D3);

                clock.ClockSet = new Point(5, 8);

                Assert.Equal(new Point(5, 8), clock.ClockSet);
            }
        }

        // A span picked with the keys (3 to 6) is still drawn when the face is painted again.
        [Fact]
        public void RepaintAfterAKeyedSpanDrawsTheSpan()
        {
            using (var face = new FaceFolder())
            using (var clock = new Clock())
            {
                clock.Show();
                clock.Press(Keys.D3);
                clock.Press(Keys.D6);

                using (var shot = new Bitmap(clock.Width, clock.Height))
                {
                    clock.DrawToBitmap(shot, new Rectangle(0, 0, clock.Width, clock.Height));
                    Assert.True(HasRed(shot));
                }
            }
        }

        private static bool HasRed(Bitmap shot)
        {
            for (int x = 0; x < shot.Width; x++)
                for (int y = 0; y < shot.Height; y++)
                {
                    Color c = shot.GetPixel(x, y);
                    if (c.R > 200 && c.G < 60 && c.B < 60) return true;
                }
            return false;
        }

        private sealed class Clock : ObsClockControl
        {
            public void Press(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }
        }

        // The face bitmap (clock.bmp) the control loads from ResourcePath: a plain white square.
        private sealed class FaceFolder : IDisposable
        {
            private readonly string m_folder = Path.Combine(Path.GetTempPath(), "obsclock-" + Guid.NewGuid().ToString("N"));

            public FaceFolder()
            {
                Directory.CreateDirectory(m_folder);
                using (var face = new Bitmap(156, 156))
                {
                    using (var g = Graphics.FromImage(face)) g.Clear(Color.White);
                    face.Save(Path.Combine(m_folder, "clock.bmp"), ImageFormat.Bmp);
                }
                ObsClockControl.ResourcePath = m_folder;
            }

            public void Dispose()
            {
                ObsClockControl.ResourcePath = null;
                try { Directory.Delete(m_folder, true); } catch (IOException) { }
            }
        }
    }
}
