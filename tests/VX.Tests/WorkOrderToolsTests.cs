using Xunit;

namespace VX.Tests
{
    [Collection("Tools")]
    public class WorkOrderToolsTests
    {
        private readonly ToolsRun vx;

        public WorkOrderToolsTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// The job overview of the current variant lists its positions on H1 by distance, with each position's total
        /// (30 m x 120, 1 m x 85.5) and the object's sum of both; the summary per method totals each method.
        /// </summary>
        [Fact]
        public void The_job_overview_lists_the_variants_positions_and_costs()
        {
            Assert.True(vx.Seen.ContainsKey("job overview"), string.Join(" | ", vx.Seen));
            Assert.Equal("H1|Cured in place pipe|4.5|3600|3685.5; H1|Short liner|12.25|85.5|3685.5", vx.Seen["job overview"]);
            Assert.Equal("|Cured in place pipe|||; |H1|30|120|3600; |Summary|30||3600; ||||; |Short liner|||; |H1|1|85.5|85.5; |Summary|1||85.5; ||||; |Overall summary|||3685.5", vx.Seen["job overview per method"]);
        }

        /// <summary>
        /// The schedule of services lists the job's contract position with its unit price though it has no contract
        /// quantity, with no contract total, and the summaries (loading the tab threw on the missing quantity).
        /// </summary>
        [Fact]
        public void The_schedule_of_services_lists_a_contract_position_without_quantity()
        {
            Assert.True(vx.Seen.ContainsKey("job overview services"), string.Join(" | ", vx.Seen));
            Assert.Equal("01.0010|Lining||95||0; |Summary|||0|0; |Overall summary|||0|0", vx.Seen["job overview services"]);
        }

        /// <summary>
        /// An invoice is refused without a name, then made as INV1 with the variant's two done positions, read back from
        /// the project database; the dialog lists it (the new invoice was left "Added" in the project's context, so the
        /// next save inserted it again and the dialog never listed it).
        /// </summary>
        [Fact]
        public void An_invoice_is_made_for_the_variants_done_positions()
        {
            Assert.True(vx.Seen.ContainsKey("invoice rows"), string.Join(" | ", vx.Seen));
            Assert.Equal("Invoice name is required.", vx.Seen["invoice without name"]);
            Assert.Equal("INV1|CIPP|3600; INV1|SHL|85.5", vx.Seen["invoice rows"]);
            Assert.Equal("INV1", vx.Seen["invoice tree"]);
            Assert.False(vx.Seen.ContainsKey("thrown"), vx.Seen.TryGetValue("thrown", out string thrown) ? thrown : "");
        }

        /// <summary>The job assignment check lists the section whose inspection has no job (H2) and assigns the job picked for it.</summary>
        [Fact]
        public void The_job_check_assigns_the_picked_job_to_the_section_without_one()
        {
            Assert.True(vx.Seen.ContainsKey("inspection jobs"), string.Join(" | ", vx.Seen));
            Assert.Equal("H2", vx.Seen["jobs missing"]);
            Assert.Equal("All jobs are correctly assigned. 1 assets updated.", vx.Seen["jobs assigned"]);
            Assert.Equal("I-H1|01; I-H2|01", vx.Seen["inspection jobs"]);
        }

        /// <summary>The work order upload to a network folder copies the project folder there.</summary>
        [Fact]
        public void The_upload_copies_the_project_to_the_network_folder()
        {
            Assert.True(vx.Seen.ContainsKey("transfer files"), string.Join(" | ", vx.Seen));
            Assert.Equal("The project was uploaded.", vx.Seen["transfer result"]);
            Assert.Contains("P1/DB/P1.db3,P1/DB/P1_Meta.db3,", vx.Seen["transfer files"]);
            Assert.Contains("P1/Picture/Sec/H1_BAB.jpg,P1/project.vx", vx.Seen["transfer files"]);
            Assert.Equal("0", vx.Seen["work order taken back"]);
        }
    }
}
