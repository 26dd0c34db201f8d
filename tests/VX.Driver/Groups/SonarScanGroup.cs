using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The sonar viewer's analysis (TORLATIX.SonarScan). A recorded folder of two sweeps, written as the sonar
    /// recorder writes them: at 2.5 m a pipe whose lower part is filled with debris up to its centre line's half radius
    /// (a circular segment of 19.55 % of the cross-section), at 3 m a clean pipe. The viewer's window (068 frmSonar in
    /// viewer mode, as the sonar viewer opens it on an observation's sonar folder) shows the first, then the next; the
    /// analysis' percentage and result picture of each are read back, and the second's result is added as a report frame.
    /// </summary>
    public sealed class SonarScanGroup : DriverGroup
    {
        private static readonly string Run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            string folder = Path.Combine(Run, "sonar", "H1_sweeps");
            Directory.CreateDirectory(folder);
            Type device = Type.GetType("TORLATIX.MiraRio.SonarMarineETH, TORLATIX.MiraRio", true);
            Sweep(device, Path.Combine(folder, "0001_250.scnb"), 2.5f, true);
            Sweep(device, Path.Combine(folder, "0002_300.scnb"), 3f, false);

            Form viewer = null;
            Post(() =>
            {
                viewer = (Form)Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Unfolding.frmSonar, TORLATIX.ValvaRia.Unfolding", true), null, true, folder);
                viewer.Show(Main);
            });
            yield return Until("the sonar viewer", () => viewer?.Visible == true, 20);
            object sonar = Get(viewer, "ctlSonar1");
            Note("sonar scan 1", Analysis(sonar, "sonar-scan-1"));
            DateTime shown = DateTime.Now;
            yield return Until("the viewer drawn", () => DateTime.Now > shown.AddSeconds(2), 5);
            Shot("sonar-scan");
            Drawn(viewer, "sonar-viewer");
            Post(() => ((Button)Find((Control)sonar, "btnViewNextFile")).PerformClick());
            yield return Until("the second sweep", () => Find((Control)sonar, "lblViewingImageNo").Text == "2/2", 10);
            Note("sonar scan 2", Analysis(sonar, "sonar-scan-2"));
            // the second sweep's result added as a report frame: the result picture saved under the sweep's name
            Post(() => Call(sonar, "btnAddFrame_Click", null, EventArgs.Empty));
            string frame = Path.Combine(folder, "reporting", "pictures", "0002_300.png");
            yield return Until("the frame saved", () => Find((Control)sonar, "btnAddFrame").Text == "Delete frame", 10);
            using (var saved = new Bitmap(frame))
                Note("sonar frame", string.Join(",", Directory.GetFiles(Path.GetDirectoryName(frame)).Select(Path.GetFileName)) + " " + saved.Width + "x" + saved.Height
                    + " " + Find((Control)sonar, "btnAddFrame").Text);
            Post(viewer.Close);
            yield return Until("the sonar viewer closed", () => viewer.IsDisposed, 10);
        }

        /// <summary>
        /// A sweep of 360 lines of 250 samples around the pipe: its wall echoes at sample 200; with debris, the lines
        /// within 60 degrees of the bottom (line 0) echo from the debris' flat top, half the wall's radius from the centre.
        /// </summary>
        private static void Sweep(Type device, string file, float distance, bool debris)
        {
            object header = Activator.CreateInstance(device.GetNestedType("SonarDataHeader"));
            header.GetType().GetField("Range").SetValue(header, 1.0);
            header.GetType().GetField("SectorAngle").SetValue(header, 360);
            header.GetType().GetField("Distance").SetValue(header, distance);
            header.GetType().GetField("DistanceUnit").SetValue(header, (int)Enum.Parse(Type.GetType("ValvaRia.VideoInterfaces.MeasuringUnits, ValvaRia.VideoInterfaces", true), "Meter"));
            header.GetType().GetField("PaletteMaxValue").SetValue(header, 255);
            byte[][] lines = Enumerable.Range(0, 360).Select(line =>
            {
                double fromBottom = Math.Min(line, 360 - line) * Math.PI / 180;
                int echo = debris && fromBottom < Math.PI / 3 ? (int)Math.Round(100 / Math.Cos(fromBottom)) : 200;
                return Enumerable.Range(0, 250).Select(sample => (byte)(sample >= echo && sample <= 205 ? 220 : 0)).ToArray();
            }).ToArray();
            Call(device, "SaveScanDataToFile", file, header, lines);
        }

        /// <summary>The file shown, the analysis' percentage and its picture (kept as shot-name.png): its size and its debris (brown) and profile (red) pixels.</summary>
        private static string Analysis(object sonar, string name)
        {
            var picture = (Bitmap)((PictureBox)Find((Control)sonar, "picSonarScan")).Image;
            picture.Save(Path.Combine(Run, "shot-" + name + ".png"));
            int brown = 0, red = 0;
            for (int y = 0; y < picture.Height; y++)
                for (int x = 0; x < picture.Width; x++)
                {
                    Color c = picture.GetPixel(x, y);
                    if (c.R == 255 && c.G == 0 && c.B == 0) red++;
                    else if (c.R > c.G + 30 && c.G > c.B + 30) brown++;
                }
            object analysis = Get(sonar, "m_SonarScanAssembly");
            return Find((Control)sonar, "lblViewingImageNo").Text + " " + analysis.GetType().GetField("DebrisAreaPercentage").GetValue(analysis)
                + " % " + picture.Width + "x" + picture.Height + " debris " + brown + " profile " + red;
        }
    }
}
