using Xunit;

namespace VX.Tests
{
    [Collection("Tools")]
    public class LateralScoringTests
    {
        private readonly ToolsRun vx;

        public LateralScoringTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// The scoring wizard's "Rescore laterals" scores a lateral's inspection (a section of type LAT) by the installed
        /// lateral catalog's ratings, worked by hand: crack (BAB |3|1) 3/1, remark (BDB ||2) -/2, start node none; the
        /// statistics STR highest grade 3 of 1 defect, OPE 2 of 2.
        /// </summary>
        [Fact]
        public void Rescore_laterals_grades_the_lateral_inspection_by_the_lateral_catalog()
        {
            Assert.True(vx.Seen.ContainsKey("lateral scored"), string.Join(" | ", vx.Seen));
            Assert.Equal("WRC_MSCC-5_UK_ENG_LAT|WRC_MSCC-5", vx.Seen["lateral scoring standard"]);
            Assert.Equal("BCD:/|BAB:3/1|BDB:/2 OPE:2/2|STR:3/1", vx.Seen["lateral scored"]);
        }
    }
}
