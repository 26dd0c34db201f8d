/*
 * Reads the sample project into the exchange data set and overwrites the first observation's time
 * counter with 13:00:10. It then runs only the frame calculation. The change is made in the data
 * set alone, so the database keeps its own counters.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Database;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The export wizard's old workflow: the frame numbers PrepareDataForExport adds from the observations' time counters.</summary>
    [Collection("Old export and import")]
    public class OldExportFramesTests
    {
        [Fact]
        public void ATimeCounterPastTwelveHoursGivesItsFrames()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxoldexport-" + Guid.NewGuid().ToString("N"));
            var connection = OldExportWorkflowTests.CreateProject(folder);
            var fileName = new FileName();
            var config = OldExportWorkflowTests.NewConfig(folder);
            VxFilterProvider.VxFilter = new OldExportWorkflowTests.NoFilter();
            new ReadDataFromDatabase().Read(fileName, config, connection, new ErrorLogger());
            DataRow observation = fileName.ExportDataSet.Tables["SECOBS"].Rows[0];
            // A counter above twelve hours, written into the data set after the read and before
            // the frames are calculated.
            observation["OBS_TimeCtr"] = "13:00:10";

            new PrepareDataForExport().CalculateFrameRate(fileName, config, connection, new ErrorLogger(), false);

            // 13:00:10 is 13 × 3600 + 10 = 46810 seconds; at NewConfig's 25 frames per second that
            // is 1170250, written both as the integer frame number and as the double
            // OBS_TimeFrame.
            Assert.Equal((13 * 3600 + 10) * 25, Convert.ToInt32(observation["tcFrameNr"]));
            Assert.Equal((13 * 3600 + 10) * 25.0, Convert.ToDouble(observation["OBS_TimeFrame"]));
        }
    }
}
