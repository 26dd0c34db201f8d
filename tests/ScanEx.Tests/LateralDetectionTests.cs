using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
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

        // The lateral candidates of a scan scored against the model's probability curve: a value on the curve's last
        // point takes that point's probability (and is left out at the model's threshold), a value inside is
        // interpolated.
        [Fact]
        public void FeatureAnalyser_ScoresCandidatesOnTheModelCurve()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scanexfa-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string features = Path.Combine(folder, "features.csv"), model = Path.Combine(folder, "model.csv");
            File.WriteAllLines(features, new[] { "TYPE;X;Y;W;H;NR;CORRECT;DARKNESS", "lat;10;10;20;20;1;0;10", "lat;60;10;20;20;2;1;5" });
            File.WriteAllLines(model, new[] { "DARKNESS;1;0;0.9;10;0.2", "BESTTHRESHOLD;50" });

            var analyser = new cFeatureAnalyser(features);
            analyser.LoadProbPoints(model);

            Assert.Equal(1, analyser.Select(-1));
            var atEnd = (TORLATIX.ScanEx.cSVMcandidate)analyser.Candidates[0];
            var inside = (TORLATIX.ScanEx.cSVMcandidate)analyser.Candidates[1];
            Assert.Equal(0.2, atEnd.Probability, 3);
            Assert.False(atEnd.Selected);
            Assert.Equal(0.55, inside.Probability, 3);
            Assert.True(inside.Selected);
        }

        // Pipe objects are written for the types asked for: laterals alone leave out the joints of the scan's
        // laterals file, joints alone leave out the lateral candidates.
        [Fact]
        public void FeatureAnalyser_WritesOnlyTheAskedTypesOfPipeObjects()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scanexpo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string features = Path.Combine(folder, "features.csv");
            File.WriteAllLines(features, new[] { "TYPE;X;Y;W;H;NR;CORRECT;DARKNESS", "lat;10;10;20;20;1;0;10" });
            File.WriteAllLines(folder + "\\laterals.csv", new[] { "Joint;500;3" });
            var analyser = new cFeatureAnalyser(features);

            Assert.Equal(new[] { "Lateral;10;10;20;20;0" }, Write(analyser, folder, TORLATIX.cPipeObject.PipeObjectType.Lateral));
            Assert.Equal(new[] { "Joint;500;3" }, Write(analyser, folder, TORLATIX.cPipeObject.PipeObjectType.Joint));
        }

        private static string[] Write(cFeatureAnalyser analyser, string folder, TORLATIX.cPipeObject.PipeObjectType type)
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream))
                analyser.WritePipeobjects(new DirectoryInfo(folder), writer, type);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray()).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
