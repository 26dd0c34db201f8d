using System.Drawing;
using System.Drawing.Imaging;
using TORLATIX.ScanEx.Base.CS;
using Xunit;

namespace ScanEx.Tests
{
    public class LateralDetectionTests
    {
        private static TORLATIX.Tech.clsBMP Image(params Rectangle[] darkDiscs)
        {
            var bmp = new Bitmap(120, 60, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(200, 200, 200));
                foreach (Rectangle r in darkDiscs) g.FillEllipse(Brushes.Black, r);
                g.FillRectangle(Brushes.Black, 5, 50, 40, 3);     // a thin dark seam: no lateral
            }
            return new TORLATIX.Tech.clsBMP(bmp);
        }

        // ScanEx's feature classification on a morphology image: the dark round spot of a lateral
        // becomes a candidate at its place; the thin seam beside it does not.
        [Fact]
        public void Detection_FindsTheRoundDarkSpot()
        {
            var analyser = new cHistogramAnalyser(Image(new Rectangle(60, 15, 20, 20)));
            analyser.Detection(0);

            var cand = (cCandidate)Assert.Single(analyser.candidates);
            Assert.Equal(new Rectangle(60, 15, 20, 20), cand.rect);
            Assert.True(analyser.threshold > 0);
        }

        // Too many dark pixels (a spot larger than a lateral can be) reject the image before any region is looked at.
        [Fact]
        public void Detection_RejectsAnImageWithTooMuchDark()
        {
            var analyser = new cHistogramAnalyser(Image(new Rectangle(40, 2, 56, 56)));
            analyser.Detection(0);

            Assert.Equal(0, analyser.threshold);
            Assert.Empty(analyser.candidates);
        }
    }
}
