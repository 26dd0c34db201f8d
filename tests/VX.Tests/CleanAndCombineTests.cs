using Xunit;

namespace VX.Tests
{
    /// <summary>Abandoned inspections combined and empty inspections cleaned (the driver's CleanAndCombineGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class CleanAndCombineTests
    {
        private readonly ToolsRun vx;

        public CleanAndCombineTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void Combine_joins_two_abandoned_inspections_of_a_section_with_the_distances_continued()
        {
            // section:key:direction:control; the abandon code (SA, flag 1) saved each run's inspection as abandoned
            // (control bit 1), which is what the combine looks for
            Assert.Equal("H1:-:1:1|H1:-:2:1|H1:I-H1::|H2:I-H2::", vx.Seen["abandoned inspections"]);
            // section, nodes, direction and length of each run, their sum, the new length (H1's 30 m), target direction
            Assert.Equal("H1 S1 S2 1 10 2 12 22 30 1", vx.Seen["combine listed"]);
            // one inspection (combined 4 + abandoned 1) of 10 + 12 m in the first run's direction; the runs marked deleted
            Assert.Equal("H1:-:1:5|H1:I-H1::|H2:I-H2:: length 22", vx.Seen["combined inspection"]);
            // the first run as entered, the second run turned round onto H1's 30 m: 12 m from S2 is 18 m from S1
            Assert.Equal("BDB@0 \"General remark, Start at S1\"|BAB@4 3 \"Crack at 3 o'clock\"|SA@10 \"Survey abandoned, Roots\"|"
                + "SA@18 \"Survey abandoned, Collapse\"|BDB@30 \"General remark, Start at S2\"", vx.Seen["combined observations"]);
        }

        [Fact]
        public void Clean_inspections_deletes_the_empty_inspection_of_a_section_that_has_another()
        {
            Assert.Equal("H1:-::|H1:I-H1::|H2:I-H2::", vx.Seen["inspection to clean"]);
            Assert.Equal("H1:I-H1::|H2:I-H2::", vx.Seen["cleaned inspections"]);
        }
    }
}
