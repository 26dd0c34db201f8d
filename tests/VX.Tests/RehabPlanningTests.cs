using Xunit;

namespace VX.Tests
{
    /// <summary>Rehab planning in the section window's work order panes (the driver's RehabPlanningGroup).</summary>
    [Collection("Tools")]
    public class RehabPlanningTests
    {
        private readonly ToolsRun vx;

        public RehabPlanningTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// The query builder refuses a condition without a value and keeps its window open, and parses a pasted query
        /// into its rows; the query made in its rows
        /// is saved for the catalog and the section tab, and its execution plans the THEN branch's method (CIPP) for the
        /// section longer than 35 m (H2, 40 m) and the ELSE branch's (SHL) for H1 (30 m), with the catalog's prices.
        /// </summary>
        [Fact]
        public void A_logic_query_plans_each_sections_method_by_its_condition()
        {
            Assert.True(vx.Seen.ContainsKey("query positions"), string.Join(" | ", vx.Seen));
            Assert.Equal("OBJ_Key >=: Value must not be empty! open=True", vx.Seen["query refused"]);
            // a query pasted as text is parsed into the builder's rows
            Assert.Equal("IF (OBJ_Size1 >= 300) / THEN / { / ADD SHL / } / ELSE / { / ADD CIPP / } /  rows OBJ_Size1>=300,THEN SHL,ELSE CIPP", vx.Seen["query pasted"]);
            Assert.Equal("True Section all=true IF OBJ_Length>35 THEN ADD CIPP ELSE ADD SHL", vx.Seen["query saved"]);
            Assert.Equal("H1|I-H1|SHL|85.5|m; H2|I-H2|CIPP|120|m", vx.Seen["query positions"]);
            Assert.Equal("0", vx.Seen["rehab planning taken back"]);
        }

        /// <summary>
        /// A method dropped on H1 at 4.5 m, its length typed in the positions list: the quantity follows the length
        /// (2.5 m) and the total costs are 2.5 x 85.5, shown in the list and stored.
        /// </summary>
        [Fact]
        public void A_planned_positions_costs_follow_its_length_and_the_catalogs_price()
        {
            Assert.True(vx.Seen.ContainsKey("position stored"), string.Join(" | ", vx.Seen));
            Assert.Equal("SHL|4.50|2.50|213.75", vx.Seen["position shown"]);
            Assert.Equal("H1|SHL|4.5|2.5|2.5|m|85.5|213.75", vx.Seen["position stored"]);
        }
    }
}
