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

        /// <summary>
        /// The installation protocol pane follows the positions list's current position (H1's): a protocol row added to it
        /// is stored for that position and listed, its quantity edited is stored, and the row deleted is marked deleted and
        /// no longer listed.
        /// </summary>
        [Fact]
        public void An_installation_protocol_row_is_added_edited_and_deleted_on_the_current_position()
        {
            Assert.True(vx.Seen.ContainsKey("protocol deleted"), string.Join(" | ", vx.Seen));
            Assert.Equal("New protocol", vx.Seen["protocol new"]);
            Assert.Equal("Liner installed|SHL|2|St|live list Liner installed|2.00", vx.Seen["protocol added"]);
            Assert.Equal("Liner installed|SHL|3|St|live", vx.Seen["protocol edited"]);
            Assert.Equal("Are you sure you want to delete this record?", vx.Seen["protocol delete question"]);
            Assert.Equal("Liner installed|SHL|3|St|deleted listed 0", vx.Seen["protocol deleted"]);
        }

        /// <summary>
        /// The work report of a position of the work process LINING opens on that process's template, with the section and
        /// the work process filled in; a test pressure out of the template's range (12 of 0 to 10) is refused, 2.5 is taken,
        /// and the saved report (the workbook and its HTML copy) holds it.
        /// </summary>
        [Fact]
        public void The_work_report_is_filled_from_its_template_and_saved()
        {
            Assert.True(vx.Seen.ContainsKey("work report saved"), string.Join(" | ", vx.Seen));
            Assert.Equal("True H1|LINING|-", vx.Seen["work report opened"]);
            Assert.Equal("- then 2.5", vx.Seen["work report pressure"]);
            Assert.Equal("H1|LINING|2.5 html True", vx.Seen["work report saved"]);
        }

        /// <summary>
        /// The catalog's CIPP numbered 01.0010, which the job numbers 5: a group made in the pane and renamed is saved into
        /// the catalog file, where CIPP keeps its own item number.
        /// </summary>
        [Fact]
        public void A_renamed_group_is_saved_with_the_catalogs_own_numbers()
        {
            Assert.Equal("LIN,Own group CIPP:01.0010:,SHL::", vx.Seen["group rename saved"]);
        }

        /// <summary>The catalog picked again with a position for CIPP (shown as the job's 5) and none for SHL: the pane lists both.</summary>
        [Fact]
        public void A_group_of_methods_with_and_without_a_position_lists_them_all()
        {
            Assert.Equal("LIN: SHL (m / 85.5), 5 (01.0010) CIPP (m / 120)", vx.Seen["group rename shown"]);
        }
    }
}
