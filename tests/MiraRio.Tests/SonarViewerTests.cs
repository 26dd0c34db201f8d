using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using TORLATIX.MiraRio.UI;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The sonar viewer (ctlSonar in viewer mode, as the sonar viewer shows an observation's sonar folder), under Xvfb.</summary>
    public class SonarViewerTests
    {
        static SonarViewerTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        [Fact]
        public void FolderOfOneSweepOffersNoNextSweepAndAControlNeverShownIsDisposed()
        {
            // a control disposed before it was ever shown
            new ctlSonar().Dispose();

            // a folder of one recorded sweep (at 2.5 m, no echo)
            string folder = Path.Combine(clsConfiguration.AppPath, "sweeps");
            Directory.CreateDirectory(folder);
            var header = new SonarMarineETH.SonarDataHeader { Range = 1, SectorAngle = 360, Distance = 2.5f, DistanceUnit = (int)MeasuringUnits.Meter, PaletteMaxValue = 255 };
            SonarMarineETH.SaveScanDataToFile(Path.Combine(folder, "0001_250.scnb"), header, Enumerable.Range(0, 360).Select(l => new byte[250]).ToArray());

            // the viewer loads its analysis library from the program's folder
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(ctlSonar).Assembly.Location);
            using (var form = new Form { Width = 900, Height = 500 })
            {
                var sonar = new ctlSonar { IsViewer = true, Dock = DockStyle.Fill, DataPath = folder };
                form.Controls.Add(sonar);
                form.Show();
                Application.DoEvents();
                Assert.Equal("1/1", sonar.Controls.Find("lblViewingImageNo", true)[0].Text);
                Assert.False(sonar.Controls.Find("btnViewNextFile", true)[0].Enabled);
            }
        }
    }
}
