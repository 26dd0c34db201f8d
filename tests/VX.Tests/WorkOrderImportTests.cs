using Xunit;

namespace VX.Tests
{
    [Collection("Tools")]
    public class WorkOrderImportTests
    {
        private readonly ToolsRun vx;

        public WorkOrderImportTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// A GAEB90 file of one LV with two positions is imported into the open project as a new rehab job: its variant
        /// and its rows (the LV, the positions with quantity, unit and price, the LV's end) are read back from the
        /// project database, and the method catalog the import made from the file; a second import is refused.
        /// </summary>
        [Fact]
        public void The_GAEB_import_stores_the_files_positions_as_a_new_job()
        {
            Assert.True(vx.Seen.ContainsKey("gaeb positions"), string.Join(" | ", vx.Seen));
            Assert.Equal("01|Lining|||; 01.0010|Cured in place pipe|30|m|120; 01.0020|Short liner|2|St|85.5", vx.Seen["gaeb editor"]);
            Assert.Equal("Process has been successfully finished.", vx.Seen["gaeb import"]);
            Assert.Equal("LV1|REH|GAEB26|1", vx.Seen["gaeb job"]);
            Assert.Equal("00001|T02|2|01|Lining|||; 00002|T09|3|01.0010|Cured in place pipe|30|m|120; 00003|T09|3|01.0020|Short liner|2|St|85.5; 00004|NUL|0|||||", vx.Seen["gaeb positions"]);
            Assert.Equal("01.0010|Cured in place pipe|30|m|120; 01.0020|Short liner|2|St|85.5", vx.Seen["gaeb catalog"]);
            Assert.Equal("Import not possible. There is already a GAEB file in this project", vx.Seen["gaeb again"]);
            Assert.Equal("0", vx.Seen["gaeb taken back"]);
        }

        /// <summary>
        /// The imported variant's catalog is the section window's rehab catalog. Update to catalog sets the variant's
        /// planned positions to their methods' prices (100 -> 120, 80 -> 85.5) and leaves the one of no method of the
        /// catalog as it was (50); planning done gives the worked positions status 1 and not the one not worked. Read back
        /// from the positions pane's list and the project database.
        /// </summary>
        [Fact]
        public void Update_to_catalog_and_planning_done_change_the_planned_positions()
        {
            Assert.True(vx.Seen.ContainsKey("planning done rows"), string.Join(" | ", vx.Seen));
            Assert.Equal("LV1 (v1.0.0.0)", vx.Seen["planning catalog"]);
            Assert.Equal("1|120|-; 2|85.5|-; 9|50|-", vx.Seen["update to catalog"]);
            Assert.Equal("Do you really want to set rehab planning done?", vx.Seen["planning done question"]);
            Assert.Equal("1|1; 2|1; 9|-", vx.Seen["planning done"]);
            Assert.Equal("1|120|1; 2|85.5|1; 9|50|-", vx.Seen["planning done rows"]);
        }
    }
}
