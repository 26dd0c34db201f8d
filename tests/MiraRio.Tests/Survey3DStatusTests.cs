using System;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using TORLATIX.MiraRio.UI;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The 3D position during a survey as its status window (dlg3DStatus) shows it, under Xvfb.</summary>
    public class Survey3DStatusTests
    {
        static Survey3DStatusTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        [Fact]
        public void StartHeadingIsTheFirstHorizontalMoveAndTheDeviationAcrossNorthIsASmallTurn()
        {
            using (var status = new dlg3DStatus("", 0.1, ValvaRiaCOMM.Devices.AlnoLorSim))
            {
                status.Show();
                Application.DoEvents();
                status.SetStartPosition(0, 0, 0);
                status.StartMeasurement(0);
                // the first metre only rises, the second goes north
                status.SetCurrentPosition(0, 0, 0.5, 1);
                status.SetCurrentPosition(0, 1, 0.5, 2);
                Assert.Equal(0.ToString("0.00"), status.Controls.Find("lblAngleStartXY", true)[0].Text);
                Assert.Equal(0.ToString("0.00"), status.Controls.Find("lblAngleCurrentXY", true)[0].Text);

                // planned at 350 degrees, the crawler is a little east of north from its start
                status.SetStartDirection(350, 0);
                status.SetCurrentPosition(0.1, 2, 0.5, 3);
                Assert.Equal((Math.Atan2(0.1, 2) * 180 / Math.PI + 10).ToString("0.00"), status.Controls.Find("lblNonlinearityAlpha", true)[0].Text);
            }
        }
    }
}
