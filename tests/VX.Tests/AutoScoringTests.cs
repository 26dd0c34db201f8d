using Xunit;

namespace VX.Tests
{
    [Collection("Tools")]
    public class AutoScoringTests
    {
        private readonly ToolsRun vx;

        public AutoScoringTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// A changed observation scores its inspection once it is completed: I-H2's crack edited before its end code
        /// leaves it unscored; the catalog's finish node (BCE, end flag 4) added, the crack edited again grades it by
        /// the catalog's ratings, worked by hand: crack (BAB |4|2) 4/2, remark (BDB ||3) -/3, start and finish node
        /// none; the statistics STR highest grade 4 of 1 defect, OPE 3 of 2.
        /// </summary>
        [Fact]
        public void A_changed_observation_scores_its_inspection_once_it_has_its_end_code()
        {
            Assert.True(vx.Seen.ContainsKey("auto scoring open"), string.Join(" | ", vx.Seen));
            Assert.Equal("BAB:/|BCD:/|BDB:/ ", vx.Seen["auto scoring open"]);
            Assert.Equal("BCE@40:4", vx.Seen["auto scoring ended"]);
            Assert.Equal("BAB:4/2|BCD:/|BCE:/|BDB:/3 OPE:3/2|STR:4/1", vx.Seen["auto scoring completed"]);
        }
    }
}
