using Xunit;

namespace VX.Tests
{
    /// <summary>One start of VX for the tools on a project's objects (the driver's ObjectToolsGroup).</summary>
    public sealed class ObjectToolsRun : VxRun
    {
        public ObjectToolsRun() : base("ObjectTools") { }
    }

    public class ObjectToolsTests : IClassFixture<ObjectToolsRun>
    {
        private readonly ObjectToolsRun vx;

        public ObjectToolsTests(ObjectToolsRun vx) => this.vx = vx;

        [Fact]
        public void A_manhole_symbol_is_added_for_the_manholes_it_names()
        {
            Assert.Contains("<string>S1</string>", vx.Seen["manhole symbols"]);
            Assert.Contains("S1-symbol.png", vx.Seen["manhole symbols"]);
        }

        private string Seen(string key) => vx.Seen.TryGetValue(key, out string value) ? value : "(not reached) " + string.Join(" | ", vx.Seen);

        [Fact]
        public void Backup_now_copies_the_project_database_into_a_manual_backup()
        {
            Assert.Matches(@"DB\d{14} Manual:.*P1\.db3", Seen("backup now"));
        }

        [Fact]
        public void Invert_levels_are_the_cover_levels_less_the_depths()
        {
            Assert.Contains("S1;102.5", Seen("invert levels"));
            Assert.Contains("H1;103", Seen("invert levels"));
        }

        [Fact]
        public void A_pipe_is_snapped_to_its_nodes()
        {
            Assert.Matches(@"H1;LINESTRING Z \(1000 2000 [0-9.]+, 1030 2000", Seen("snap pipes"));
        }

        [Fact]
        public void Clearing_the_node_coordinates_leaves_the_pipes()
        {
            Assert.StartsWith("S1;null|S2;null|S3;null sections ", Seen("clear node coordinates"));
            Assert.DoesNotContain("sections 0", Seen("clear node coordinates"));
        }

        [Fact]
        public void Inspected_only_hides_the_nodes_without_inspections()
        {
            Assert.Equal("3", Seen("nodes listed"));
            Assert.Equal("0", Seen("nodes inspected only"));
        }

        [Fact]
        public void North_up_turns_the_manhole_drawing()
        {
            Assert.Equal("True", Seen("north up"));
        }

        [Fact]
        public void A_document_added_in_the_browser_is_in_the_project()
        {
            Assert.Contains("Permit.txt", Seen("documents"));
        }

        [Fact]
        public void Restoring_the_manual_backup_brings_the_coordinates_back()
        {
            Assert.Contains("S1;POINT Z (1000 2000 105)", Seen("restore"));
        }

        [Fact]
        public void Simple_grouping_groups_the_list()
        {
            Assert.Equal("OutlookGroupBy", Seen("simple grouping"));
        }

        [Fact]
        public void Auto_laterals_says_when_no_observation_makes_one()
        {
            Assert.Contains("No observations found where new laterals have to be assigned", Seen("auto laterals"));
        }
    }
}
