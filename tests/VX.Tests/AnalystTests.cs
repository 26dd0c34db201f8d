using Xunit;

namespace VX.Tests
{
    /// <summary>In the start of the collection "Project": the analyst, reporting and work order jobs (the driver's AnalystGroup).</summary>
    [Collection("Project")]
    public class AnalystTests
    {
        private readonly ProjectsRun vx;

        public AnalystTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void The_catalog_editor_saves_a_changed_code_and_opens_it_again()
        {
            Assert.True(vx.Seen.ContainsKey("job catalog editor"), string.Join(" | ", vx.Seen));
            Assert.Equal("BAB,BCD,BDB", vx.Seen["catalog loaded"].Split('=')[1]);
            Assert.Equal("BAB,BCD,BDX", vx.Seen["catalog reopened"].Split('=')[1]);
        }

        /// <summary>
        /// The scoring wizard (RatingDialog) grades each section inspection's observations by the catalog's ratings:
        /// a crack (BAB, rated |4|2) structural 4 and operational 2, a general remark (BDB, ||3) operational 3, the
        /// start node (BCD, no rating) nothing. Remove scoring clears them.
        /// </summary>
        [Fact]
        public void Scoring_grades_the_observations_by_the_catalogs_ratings_and_remove_clears_them()
        {
            Assert.True(vx.Seen.ContainsKey("job scoring"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("BAB:4/2,BAB:4/2,BCD:/,BCD:/,BDB:/3,BDB:/3 ", vx.Seen["scored"]);
            Assert.StartsWith("BAB:/,BAB:/,BCD:/,BCD:/,BDB:/,BDB:/ ", vx.Seen["scoring removed"]);
        }

        /// <summary>A text column given a range by mistake: the catalog's check before export counts it and lists it for review.</summary>
        [Fact]
        public void The_catalogs_check_lists_a_text_column_with_a_range()
        {
            Assert.True(vx.Seen.ContainsKey("job catalog validation"), string.Join(" | ", vx.Seen));
            Assert.Contains("There are 1 failures", vx.Seen["validation question"]);
            Assert.Contains("OBS_Remark", vx.Seen["validation review"]);
        }
    }
}
