/*
 * The XML check reads a file whose first line holds two control characters and whose second line
 * holds a character outside the basic plane. The test looks at the validity flag, the list of
 * invalid characters and the cleaned text. The export test adds a job report with one position to
 * the sample project from OldExportWorkflowTests. It reads the whole project through
 * ReadDataFromDatabase with the no-op filter set globally. The collection attribute runs these
 * tests one after another with the other old export and import tests, since they share global
 * filter and path settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Database;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>
    /// The older XSLT exchange engine: the import's XML character check and the export's read of a
    /// project's general data.
    /// </summary>
    [Collection("Old export and import")]
    public class OldExchangeEngineTests
    {
        [Fact]
        public void XmlCheckListsInvalidCharactersAndKeepsCharactersOutsideTheBasicPlane()
        {
            string file = Path.Combine(Path.GetTempPath(), "vxxmlcheck-" + Guid.NewGuid().ToString("N") + ".xml");
            // Line one has U+0001 and U+0002; line two has an emoji, which .NET stores as a
            // surrogate pair.
            File.WriteAllText(file, "<a>x\u0001y\u0002</a>\n<b>\U0001F600</b>");
            var validator = new XmlValidator();

            Assert.False(validator.IsXmlFileValid(file));
            // The list holds a single entry, key 1 with U+0001, though GetValidText below drops
            // both control characters.
            Assert.Equal(new KeyValuePair<int, char>(1, '\u0001'), Assert.Single(validator.GetInvalidCharacters()));
            // The surrogate pair comes through whole, so its halves are not counted as invalid
            // characters.
            Assert.Equal("<a>xy</a>\n<b>\U0001F600</b>", validator.GetValidText());
        }

        [Fact]
        public void ExportOfTheWholeProjectReadsTheReportPositions()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxoldexport-" + Guid.NewGuid().ToString("N"));
            // Builds the shared sample project in the folder and returns its connection
            // properties.
            var connection = OldExportWorkflowTests.CreateProject(folder);
            var user = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "WCUSER.db3" };
            using (var connector = new DataConnector(new DataConnector(user), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // The report hangs off job J1 of the sample project, so a whole-project read
                // reaches it through that job.
                var report = new JOBREPORT { JR_PK = Guid.NewGuid(), JR_Key = "R1", JOB = context.JOB.First(j => j.JOB_Key == "J1") };
                context.AddToJOBREPPOS(new JOBREPPOS { POS_PK = Guid.NewGuid(), POS_Text1 = "Position 1", JOBREPORT = report });
                context.SaveChanges();
            }
            var fileName = new FileName();
            // Read uses the process-wide filter, which must be set before the call; NoFilter
            // returns every section and node not deleted.
            VxFilterProvider.VxFilter = new OldExportWorkflowTests.NoFilter();

            new ReadDataFromDatabase().Read(fileName, OldExportWorkflowTests.NewConfig(folder), connection, new ErrorLogger());

            // Exactly one JOBREPPOS row arrives, carrying the position's text.
            Assert.Equal("Position 1", Assert.Single(fileName.ExportDataSet.Tables["JOBREPPOS"].Rows.Cast<DataRow>())["POS_Text1"]);
        }
    }
}
