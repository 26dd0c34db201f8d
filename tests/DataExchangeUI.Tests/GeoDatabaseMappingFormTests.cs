/*
 * Drives the geodatabase mapping form on a temporary data exchange folder that holds a two-row
 * mapping file and a GIS config. The test changes one mapped field in the grid, saves, and checks
 * that the file still has both rows and now holds the new value.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using Xunit;

namespace DataExchangeUI.Tests
{
    public class GeoDatabaseMappingFormTests
    {
        static GeoDatabaseMappingFormTests()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void AGisFieldChosenInTheCityworksMappingIsSavedToTheMappingFile()
        {
            string root = Path.Combine(Path.GetTempPath(), "geomapping-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "config"));
            string mappingFile = Path.Combine(root, "config", "GeoPacpMappingConfiguration.xml");
            File.WriteAllText(mappingFile,
                "<NewDataSet><mapping><pacp>Pipe_Segment_Reference</pacp><geo>FACILITYID</geo></mapping>" +
                "<mapping><pacp>Material</pacp><geo>MATERIAL</geo></mapping></NewDataSet>");
            string gisConfig = Path.Combine(root, "cityworks.gis");
            File.WriteAllText(gisConfig, "[GIS personal]\r\nPath=" + Path.Combine(root, "net.gdb") + "\r\n");
            // The form is expected to read and save config/GeoPacpMappingConfiguration.xml under
            // this path.
            TORLATIXCommon.Application.Environment.DataExchangePath = root;

            using (var form = new GoeDatabaseConfigurationForm(gisConfig))
            {
                form.Show();
                // DoEvents lets the shown form handle its pending messages before the test looks
                // up its grid.
                Application.DoEvents();
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)form.Controls.Find("gridMappings", true)[0];
                // Row 1 is the Material mapping, and cell 1 holds its GIS field.
                grid.Rows[1].Cells[1].Value = "PIPE_MATERIAL";
                ((Button)form.Controls.Find("btnSaveMappings", true)[0]).PerformClick();
                Application.DoEvents();
            }

            var saved = new DataSet();
            saved.ReadXml(mappingFile);
            var material = saved.Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["pacp"] == "Material");
            Assert.Equal("PIPE_MATERIAL", material["geo"]);
            // Saving rewrites the two rows in place rather than adding a third.
            Assert.Equal(2, saved.Tables[0].Rows.Count);
        }
    }
}
